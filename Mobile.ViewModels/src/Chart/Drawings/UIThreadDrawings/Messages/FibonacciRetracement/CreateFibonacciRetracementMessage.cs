/*
 * Record asking for a Fibonacci retracement to be created from two points. DrawingType is fixed by
 * the record type, not passed in.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public sealed record CreateFibonacciRetracementMessage(string DrawingId, string OriginalDrawingId, IPoint StartPoint, IPoint EndPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciRetracement;
    }
}
