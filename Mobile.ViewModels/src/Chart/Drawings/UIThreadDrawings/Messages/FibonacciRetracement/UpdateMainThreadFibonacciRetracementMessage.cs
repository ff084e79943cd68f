/*
 * Main-thread points update for a retracement, holding its id and two points. DrawingType is fixed
 * to FibonacciRetracement.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public sealed record UpdateMainThreadFibonacciRetracementMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciRetracement;
    }
}
