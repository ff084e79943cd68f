/*
 * Mutable frame of an equidistant price channel, holding the start and end pixels of both the main
 * line and the additional line, plus the extend-to-infinity flag and the line parameters.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {
    public interface IEquidistantPriceChannelFrameShape: IFrameShape {
        PixelCoordinates MainStartPixelCoordinates { get; set; }
        PixelCoordinates MainEndPixelCoordinates { get; set; }
        PixelCoordinates AdditionalStartPixelCoordinates { get; set; }
        PixelCoordinates AdditionalEndPixelCoordinates { get; set; }
        bool ExtendToInfinity { get; set; }
        LineParameters LineParameters { get; set; }
    }
}
