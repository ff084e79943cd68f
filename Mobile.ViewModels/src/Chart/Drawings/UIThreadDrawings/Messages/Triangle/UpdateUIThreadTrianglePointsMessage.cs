/*
 * Record carrying a triangle's id with the new points A, B and C.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Triangle
{
    public sealed record UpdateUIThreadTrianglePointsMessage(string DrawingId, IPoint PointA, IPoint PointB, IPoint PointC) : IUpdateUIThreadDrawingPointsMessage;
}
