/*
 * UI-side points update with the drawing id and start and end points, but no DrawingType.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciArc
{
    public sealed record UpdateUIThreadFibonacciArcPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateUIThreadDrawingPointsMessage;
}
