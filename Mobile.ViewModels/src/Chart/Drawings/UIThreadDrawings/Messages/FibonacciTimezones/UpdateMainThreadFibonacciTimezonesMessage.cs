/*
 * Main-thread points update for Fibonacci timezones, holding the id and two points. DrawingType is
 * fixed by the record.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciTimezones
{
    public sealed record UpdateMainThreadFibonacciTimezonesMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciTimezones;
    }
}
