/*
 * Record carrying a drawing id with the new start and end points for Fibonacci timezones.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciTimezones
{
    public sealed record UpdateUIThreadFibonacciTimezonesPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateUIThreadDrawingPointsMessage;
}
