/*
 * Declares a service that updates main-thread drawings from two kinds of message: point updates
 * and selected-shape updates.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUpdateMainThreadDrawingService
    {
        void UpdateDrawingPoints(Messages.IUpdateMainThreadDrawingPointsMessage message);
        void UpdateDrawingSelectedShape(Messages.UpdateMainThreadDrawingSelectedShapeMessage message);
    }
}
