using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Pitchfork
{
    public class PitchforkMemento : DrawingMementoWithOpacityAndLevels
    {
        /// <summary>
        /// The three anchor points start as empty points rather than null.
        /// </summary>
        public PointMemento PointA { get; set; } = new PointMemento();
        public PointMemento PointB { get; set; } = new PointMemento();
        public PointMemento PointC { get; set; } = new PointMemento();
        public PitchforkType PitchforkType { get; set; }

    }
}
