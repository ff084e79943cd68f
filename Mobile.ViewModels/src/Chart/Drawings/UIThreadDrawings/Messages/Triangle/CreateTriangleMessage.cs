/*
 * Record asking for a triangle to be created from three points, A, B and C. DrawingType is fixed
 * by the record.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Triangle
{
    public sealed record CreateTriangleMessage(string DrawingId, string OriginalDrawingId, IPoint PointA, IPoint PointB, IPoint PointC, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Triangle;
    }
}
