/*
 * UI-thread equidistant channel; unlike the beam base, its start and end points are settable,
 * alongside a price distance and an infinity flag.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadEquidistantPriceChannel : IUIThreadDrawing, IDrawingWithShowAngleOption
    {
        IPoint StartPoint { get; set; }
        IPoint EndPoint { get; set; }

        double DistanceInPrice { get; set; }

        bool ExtendToInfinity { get; set; }
    }
}
