/*
 * Immutable pixel-space ray: a start point plus a direction vector, which the second constructor
 * derives from the start point toward a given end point.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    public readonly struct Ray
    {
        public Ray(PixelCoordinates startPoint, DirectionVector directionVector)
        {
            StartPoint = startPoint;
            Direction = directionVector;
        }

        public Ray(PixelCoordinates startPoint, PixelCoordinates endPoint)
            : this(startPoint, new DirectionVector(startPoint, endPoint))
        { }

        public PixelCoordinates StartPoint { get; }

        public DirectionVector Direction { get; }
    }
}
