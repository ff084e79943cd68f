/*
 * Create request with ids, three points A, B and C, and a prototype flag; DrawingType always
 * returns FibonacciExpansion.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciExpansion
{
    public sealed record CreateFibonacciExpansionMessage(string DrawingId, string OriginalDrawingId, IPoint APoint, IPoint BPoint, IPoint CPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciExpansion;
    }
}
