/*
 * A triangle with opacity, drawn through three points A, B and C.
 */
namespace Mobile.Domain.Drawings.Triangle
{
    public interface IMainThreadTriangle : IDrawingWithOpacity
    {
        IPoint PointA { get; }
        IPoint PointB { get; }
        IPoint PointC { get; }
    }
}
