/*
 * TryMove takes a shape and a desired center, returns a bool, and yields the new center through an
 * out parameter.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IShapeMovingStrategy
    {
        bool TryMove(IShape shape, PixelCoordinates desiredCenterCoordinates, out PixelCoordinates newCenterCoordinates);
    }
}
