/*
 * Points update for the main thread with start and end points; DrawingType always returns
 * FibonacciFan.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciFan
{
    public sealed record UpdateMainThreadFibonacciFanMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciFan;
    }
}
