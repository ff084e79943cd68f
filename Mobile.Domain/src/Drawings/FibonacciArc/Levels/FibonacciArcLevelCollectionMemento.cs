/*
 * Supplies the default Fibonacci arc levels and tells the mapper how to store them. The static
 * table lists eighteen ratios. Only 0.382, 0.5 and 0.618 are displayed by default. Each new
 * memento gets its own fresh DrawingLevelMemento objects copied from that table.
 */
using System.Linq;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciArc.Levels
{
	public class FibonacciArcLevelCollectionMemento : ILevelCollectionMemento
	{
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0.114, false),
			new DefaultDrawingLevel(0.236, false),
			new DefaultDrawingLevel(0.382, true),
			new DefaultDrawingLevel(0.5, true),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.707, false),
			new DefaultDrawingLevel(0.764, false),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1, false),
			new DefaultDrawingLevel(1.07, false),
			new DefaultDrawingLevel(1.236, false),
			new DefaultDrawingLevel(1.5, false),
			new DefaultDrawingLevel(1.618, false),
			new DefaultDrawingLevel(1.764, false),
			new DefaultDrawingLevel(2.618, false),
			new DefaultDrawingLevel(3.618, false),
			new DefaultDrawingLevel(4.236, false),
			new DefaultDrawingLevel(4.618, false),
		};

		public DrawingLevelMemento[] Levels { get; set; }

		public FibonacciArcLevelCollectionMemento()
		{
			// New level objects are built on every construction, so editing one memento's levels
			// never changes the defaults or another memento.
			Levels = _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class FibonacciArcLevelCollectionMementoMap : ClassMap<FibonacciArcLevelCollectionMemento>
	{
		public FibonacciArcLevelCollectionMementoMap() 
		{
			// Levels is mapped as a collection under the key "Levels", and its setter lets a
			// mapped array replace the defaults set by the constructor.
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
		}
	}
}
