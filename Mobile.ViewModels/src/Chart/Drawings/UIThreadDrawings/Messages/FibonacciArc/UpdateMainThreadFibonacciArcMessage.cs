/*
 * Points update for the main thread with start and end points; DrawingType always returns
 * FibonacciArc.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciArc
{
    public sealed record UpdateMainThreadFibonacciArcMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciArc;
    }
}
