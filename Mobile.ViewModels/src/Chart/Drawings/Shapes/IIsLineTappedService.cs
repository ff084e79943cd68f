/*
 * Tests a tap position against the segment between two pixel points, within an error distance,
 * with each end optionally extended without limit.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IIsLineTappedService
    {
        bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels, PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates, bool extendInfinitelyToLeft, bool extendInfinitelyToRight);
    }
}
