/*
 * Tests a tap position against a ray given by a start point and a DirectionVector, within a pixel
 * error distance.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IIsRayTappedService
    {
        bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels, PixelCoordinates rayStartPoint, DirectionVector rayDirection);
    }
}
