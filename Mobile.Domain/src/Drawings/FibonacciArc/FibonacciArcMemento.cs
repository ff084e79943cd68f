/*
 * Holds a Fibonacci arc's start and end points for persistence, each created non-null, on top of
 * the inherited opacity and levels fields.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciArc
{
	public class FibonacciArcMemento : DrawingMementoWithOpacityAndLevels
	{
		public PointMemento StartPoint { get; set; } = new PointMemento();
		
		public PointMemento EndPoint { get; set; } = new PointMemento();
	}
}
