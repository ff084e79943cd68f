/*
 * Stores the remembered Fibonacci retracement levels, starting from eleven defaults in ascending
 * order, and maps the Levels collection for persistence.
 */
using System.Linq;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevelCollectionMemento : ILevelCollectionMemento
	{
		/// <summary>
		/// Six of the defaults start displayed: 0 through 0.618, and 1. The value 0.786 and the
		/// four values above 1 start hidden.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0, true),
			new DefaultDrawingLevel(0.236, true),
			new DefaultDrawingLevel(0.382, true),
			new DefaultDrawingLevel(0.5, true),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1, true),
			new DefaultDrawingLevel(1.618, false),
			new DefaultDrawingLevel(2.618, false),
			new DefaultDrawingLevel(3.618, false),
			new DefaultDrawingLevel(4.236, false)
		};

		public DrawingLevelMemento[] Levels { get; set; }

		public FibonacciLevelCollectionMemento()
		{
			// Each default becomes a memento with its value as Percentage and its flag as
			// IsDisplayed. Line width and color keep the DrawingLevelMemento defaults.
			Levels = _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class FibonacciLevelCollectionMementoMap : ClassMap<FibonacciLevelCollectionMemento>
	{
		public FibonacciLevelCollectionMementoMap()
		{
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
		}
	}
}
