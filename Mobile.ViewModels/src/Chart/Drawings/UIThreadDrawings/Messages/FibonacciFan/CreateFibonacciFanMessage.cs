/*
 * Create request with ids, start and end points and a prototype flag; DrawingType always returns
 * FibonacciFan.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciFan
{
    public sealed record CreateFibonacciFanMessage(string DrawingId, string OriginalDrawingId, IPoint StartPoint, IPoint EndPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciFan;
    }
}
