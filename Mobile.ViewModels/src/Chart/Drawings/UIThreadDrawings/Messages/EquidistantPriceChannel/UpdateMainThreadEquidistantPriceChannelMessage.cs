/*
 * Points update for the main thread; start, end and DistanceInPrice travel together, so the
 * distance moves with the geometry. DrawingType is fixed.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.EquidistantPriceChannel
{
    public sealed record UpdateMainThreadEquidistantPriceChannelMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint, double DistanceInPrice) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.EquidistantPriceChannel;
    }
}
