/*
 * Persisted state of a triangle: three points plus the opacity and drawing settings it inherits.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Triangle
{
    public class TriangleMemento : DrawingMementoWithOpacity
    {
        /// <summary>
        /// Each point starts out non-null, which the nested setters in TriangleMementoMap rely on.
        /// </summary>
        public PointMemento PointAMemento { get; set; } = new PointMemento();

        public PointMemento PointBMemento { get; set; } = new PointMemento();

        public PointMemento PointCMemento { get; set; } = new PointMemento();
    }
}
