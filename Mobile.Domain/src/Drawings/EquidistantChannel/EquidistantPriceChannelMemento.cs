/*
 * Holds the saved state of an equidistant price channel drawing: two anchor points, a distance,
 * and flags for infinite extension and showing the angle.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
	public class EquidistantPriceChannelMemento : DrawingMemento
	{
		public PointMemento StartPoint { get; set; } = new PointMemento();
		
		public PointMemento EndPoint { get; set; } = new PointMemento();
		
		public double Distance { get; set; }
		
		public bool ExtendToInfinity { get; set; }
		
		public bool ShowAngle { get; set; }
	}
}
