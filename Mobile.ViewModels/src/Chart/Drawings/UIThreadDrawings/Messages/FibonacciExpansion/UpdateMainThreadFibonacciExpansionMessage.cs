/*
 * Points update for the main thread carrying all three points A, B and C; DrawingType is fixed.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciExpansion
{
    public sealed record UpdateMainThreadFibonacciExpansionMessage(string DrawingId, IPoint APoint, IPoint BPoint, IPoint CPoint) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciExpansion;
    }
}
