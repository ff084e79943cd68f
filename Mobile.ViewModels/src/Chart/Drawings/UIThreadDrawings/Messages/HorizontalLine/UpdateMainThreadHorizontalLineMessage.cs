/*
 * Main-thread update for a horizontal line, carrying only its id and a nullable price. DrawingType
 * is fixed.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.HorizontalLine
{
    public sealed record UpdateMainThreadHorizontalLineMessage(string DrawingId, double? Price) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.HorizontalLine;
    }
}
