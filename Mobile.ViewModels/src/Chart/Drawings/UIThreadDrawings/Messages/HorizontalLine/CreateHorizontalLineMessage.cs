/*
 * Record asking for a horizontal line placed by one nullable price alone. DrawingType is fixed by
 * the record type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.HorizontalLine
{
    public sealed record CreateHorizontalLineMessage(string DrawingId, string OriginalDrawingId, double? Price, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.HorizontalLine;
    }
}
