/*
 * Shared state for two-point line drawings. Both points start as new objects, so the map setters
 * can write into them.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Beam
{
    public abstract class BeamMemento : DrawingMemento
    {
        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();
    }
}
