/*
 * Points update for the main thread using A and C points; DrawingType always returns Ellipse and
 * is not stored.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Ellipse
{
    public sealed record UpdateMainThreadEllipseMessage(string DrawingId, IPoint APoint, IPoint CPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Ellipse;
    }
}
