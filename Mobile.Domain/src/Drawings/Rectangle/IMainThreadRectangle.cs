/*
 * A rectangle with opacity, bounded by its top-left and bottom-right points.
 */
namespace Mobile.Domain.Drawings.Rectangle
{
    public interface IMainThreadRectangle : IDrawingWithOpacity
    {
        IPoint TopLeftPoint { get; }
        IPoint BottomRightPoint { get; }
    }
}
