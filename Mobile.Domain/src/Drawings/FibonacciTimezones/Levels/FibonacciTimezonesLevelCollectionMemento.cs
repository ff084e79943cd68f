/*
 * Stores the remembered Fibonacci timezone levels, starting from twelve defaults in ascending
 * order, and maps the Levels collection for persistence.
 */
using System.Linq;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciTimezones.Levels
{
	public class FibonacciTimezonesLevelCollectionMemento : ILevelCollectionMemento
	{
		/// <summary>
		/// The first ten defaults, 0 through 55, start displayed, while 89 and 144 start hidden.
		/// These values are stored in Percentage even though they are greater than 1.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0, true),
			new DefaultDrawingLevel(1, true),
			new DefaultDrawingLevel(2, true),
			new DefaultDrawingLevel(3, true),
			new DefaultDrawingLevel(5, true),
			new DefaultDrawingLevel(8, true),
			new DefaultDrawingLevel(13, true),
			new DefaultDrawingLevel(21, true),
			new DefaultDrawingLevel(34, true),
			new DefaultDrawingLevel(55, true),
			new DefaultDrawingLevel(89, false),
			new DefaultDrawingLevel(144, false)
		};

		public DrawingLevelMemento[] Levels { get; set; }

		public FibonacciTimezonesLevelCollectionMemento()
		{
			// Each default becomes a memento with Percentage and IsDisplayed set. The line width
			// of 1 and a new ColorMemento come from the memento's constructor.
			Levels = _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class FibonacciTimezonesLevelCollectionMementoMap : ClassMap<FibonacciTimezonesLevelCollectionMemento>
	{
		public FibonacciTimezonesLevelCollectionMementoMap()
		{
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
		}
	}
}
