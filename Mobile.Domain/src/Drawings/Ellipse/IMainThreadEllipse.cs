/*
 * An ellipse with opacity, bounded by its top-left and bottom-right points.
 */
namespace Mobile.Domain.Drawings.Ellipse
{
    public interface IMainThreadEllipse : IDrawingWithOpacity
    {
        IPoint TopLeftPoint { get; }
        IPoint BottomRightPoint { get; }
    }
}
