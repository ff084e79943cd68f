/*
 * Holds UI-thread state for an equidistant price channel. StartPoint, EndPoint and DistanceInPrice
 * all come from the constructor. ShowAngle and ExtendToInfinity are not constructor arguments, so
 * they stay false until assigned after creation, for example by a settings update.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadEquidistantPriceChannel
        : UIThreadDrawingBase, IUIThreadEquidistantPriceChannel
    {
        public UIThreadEquidistantPriceChannel(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, double distanceInPrice, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.EquidistantPriceChannel, isPrototype)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            DistanceInPrice = distanceInPrice;
        }

        public bool ShowAngle { get; set; }
        public IPoint StartPoint { get; set; }
        public IPoint EndPoint { get; set; }
        public double DistanceInPrice { get; set; }
        public bool ExtendToInfinity { get; set; }
    }
}
