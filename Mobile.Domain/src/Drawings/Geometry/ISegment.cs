/*
 * A segment given as a start point and an end point of any point type.
 */
namespace Mobile.Domain.Drawings.Geometry
{
    public interface ISegment<T>
    {
        T StartPoint { get; }
        T EndPoint { get; }
    }
}
