/*
 * Maps pixel coordinates and a MagnetType to new PixelCoordinates, leaving how each magnet type
 * changes them to the implementation.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Magnet
{
    public interface IMagneticPixelCoordinatesCalculator
    {
        PixelCoordinates Calculate(PixelCoordinates pixelCoordinates, MagnetType magnetType);
    }
}
