/*
 * A stateless singleton that counts a tap as hitting a ray when the tapped point's distance to the
 * ray is within the tolerance.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    [Export(InstanceKind.Singleton, typeof(IIsRayTappedService))]
    public class IsRayTappedService : IIsRayTappedService
    {
        public bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels, PixelCoordinates rayStartPoint, DirectionVector rayDirection)
        {
            // The comparison is inclusive: a distance of exactly 20 with a tolerance of 20 counts
            // as a hit.
            return RayMath.CalculateDistanceBetweenRayAndPoint(new Ray(rayStartPoint, rayDirection), coordinates) <= errorDistanceInPixels;
        }
    }
}
