/*
 * Wraps a polyline's pixel points as one segment whose start and end are its first and last
 * points; for an empty array both are default PixelCoordinates.
 */
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using System.Linq;

namespace Mobile.ViewModels.Chart.Geometry
{
    public class PathSegment : ISegment<PixelCoordinates>
    {
        public PathSegment(PixelCoordinates[] pathPoints)
        {
            PathPoints = pathPoints;
            StartPoint = PathPoints.FirstOrDefault();
            EndPoint = PathPoints.LastOrDefault();
        }

        public PixelCoordinates[] PathPoints { get; }

        public PixelCoordinates StartPoint { get; }

        public PixelCoordinates EndPoint { get; }
    }
}
