/*
 * Record carrying a drawing id with the new start and end points for a Fibonacci retracement.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public sealed record UpdateUIThreadFibonacciRetracementPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateUIThreadDrawingPointsMessage;
}
