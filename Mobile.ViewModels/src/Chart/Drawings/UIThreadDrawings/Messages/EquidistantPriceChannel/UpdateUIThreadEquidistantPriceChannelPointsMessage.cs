/*
 * UI-side points update carrying start, end and DistanceInPrice, without a DrawingType member.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.EquidistantPriceChannel
{
    public sealed record UpdateUIThreadEquidistantPriceChannelPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint, double DistanceInPrice) : IUpdateUIThreadDrawingPointsMessage;
}
