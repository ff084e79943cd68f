/*
 * Ellipse state with opacity, bounded by two corner points that are created non-null on
 * construction.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Ellipse
{
    public class EllipseMemento : DrawingMementoWithOpacity
    {
        public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
        public PointMemento BottomRightPointMemento { get; set; } = new PointMemento();
    }
}
