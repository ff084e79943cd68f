/*
 * Create request with ids, start and end points, a DistanceInPrice double and a prototype flag;
 * DrawingType always returns EquidistantPriceChannel.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.EquidistantPriceChannel
{
    public sealed record CreateEquidistantPriceChannelMessage(string DrawingId, string OriginalDrawingId, IPoint StartPoint, IPoint EndPoint, double DistanceInPrice, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.EquidistantPriceChannel;
    }
}
