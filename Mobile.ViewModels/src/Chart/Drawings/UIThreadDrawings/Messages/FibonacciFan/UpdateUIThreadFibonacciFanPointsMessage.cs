/*
 * Record carrying a drawing id with the new start and end points for a Fibonacci fan.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciFan
{
    public sealed record UpdateUIThreadFibonacciFanPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateUIThreadDrawingPointsMessage;
}
