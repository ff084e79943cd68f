/*
 * Record carrying a horizontal line's id and its new, possibly null, price.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.HorizontalLine
{
    public sealed record UpdateUIThreadHorizontalLinePointsMessage(string DrawingId, double? Price) : IUpdateUIThreadDrawingPointsMessage;
}
