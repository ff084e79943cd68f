/*
 * Create request with ids, start and end points and a prototype flag; DrawingType always returns
 * FibonacciArc.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciArc
{
    public sealed record CreateFibonacciArcMessage(string DrawingId, string OriginalDrawingId, IPoint StartPoint, IPoint EndPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciArc;
    }
}
