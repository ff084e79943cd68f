/*
 * UI-side points update with the drawing id and points A, B and C, in that order.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciExpansion
{
    public sealed record UpdateUIThreadFibonacciExpansionPointsMessage(string DrawingId, IPoint APoint, IPoint BPoint, IPoint CPoint) : IUpdateUIThreadDrawingPointsMessage;
}
