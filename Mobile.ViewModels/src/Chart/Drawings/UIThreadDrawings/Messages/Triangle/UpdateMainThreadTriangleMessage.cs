/*
 * Main-thread update carrying a triangle's id and all three points. DrawingType is fixed to
 * Triangle.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Triangle
{
    public sealed record UpdateMainThreadTriangleMessage(string DrawingId, IPoint PointA, IPoint PointB, IPoint PointC) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Triangle;
    }
}
