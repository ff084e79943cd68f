/*
 * Declares one call that takes a drawing id string to finish placement.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IDrawingPlacementSynchronizationService
    {
        void FinishDrawingPlacement(string drawingId);
    }
}
