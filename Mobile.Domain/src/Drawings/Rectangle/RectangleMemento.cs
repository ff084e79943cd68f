/*
 * Saved state of a rectangle drawing: two corner points, each created empty so mappers can write
 * into them.
 */
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Rectangle
{
    public class RectangleMemento : DrawingMementoWithOpacity
    {
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
        public PointMemento BottomRightPointMemento { get; set; } = new PointMemento();
    }
}
