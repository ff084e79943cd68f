/*
 * Holds the saved state of a pitchfork drawing: three anchor points, the pitchfork variant, and
 * opacity and level settings from its base class. Each point starts as an empty PointMemento, so
 * the read-only price and time views below stay non-null-safe unless a point is set to null.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Pitchfork
{
    public class PitchforkMemento : DrawingMementoWithOpacityAndLevels
    {
        public PointMemento PointA { get; set; } = new PointMemento();
        public PointMemento PointB { get; set; } = new PointMemento();
        public PointMemento PointC { get; set; } = new PointMemento();
        /// <summary>
        /// Defaults to the enum's zero value when nothing is assigned.
        /// </summary>
        public PitchforkType PitchforkType { get; set; }

        // Flat views of the anchor points; the map stores them under these names.
        public double? PricePointA => PointA.Price;
        public System.DateTime? DateTimePointA => PointA.DateTime;
        public double? PricePointB => PointB.Price;
        public System.DateTime? DateTimePointB => PointB.DateTime;
        public double? PricePointC => PointC.Price;
        public System.DateTime? DateTimePointC => PointC.DateTime;

    }
}
