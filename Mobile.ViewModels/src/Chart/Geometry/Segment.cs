/*
 * Immutable pair of pixel coordinates, start and end, that fulfils ISegment for PixelCoordinates
 * and computes nothing itself.
 */
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Geometry
{
    public readonly struct Segment : ISegment<PixelCoordinates>
    {
        public Segment(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public PixelCoordinates StartPoint { get; }

        public PixelCoordinates EndPoint { get; }
    }
}
