/*
 * Main-thread update for a rectangle, carrying its id and the two corner points. DrawingType is
 * fixed.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Rectangle
{
    public sealed record UpdateMainThreadRectangleMessage(string DrawingId, IPoint APoint, IPoint CPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Rectangle;
    }
}
