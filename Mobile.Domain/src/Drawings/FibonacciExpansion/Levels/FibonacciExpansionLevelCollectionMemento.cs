/*
 * Provides the saved state of a Fibonacci expansion's levels, prefilled with a default set. It
 * also defines the mapper configuration that reads and writes Levels as a collection.
 */
using System.Linq;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciExpansion.Levels
{
	public class FibonacciExpansionLevelCollectionMemento : ILevelCollectionMemento
	{
		/// <summary>
		/// Thirteen default ratios; each flag sets whether that level starts out displayed, so
		/// 0.236 is present but hidden.
		/// </summary>
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0, true),
			new DefaultDrawingLevel(0.236, false),
			new DefaultDrawingLevel(0.382, true),
			new DefaultDrawingLevel(0.5, true),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1, true),
			new DefaultDrawingLevel(1.272, false),
			new DefaultDrawingLevel(1.382, false),
			new DefaultDrawingLevel(1.618, true),
			new DefaultDrawingLevel(2, false),
			new DefaultDrawingLevel(2.618, false),
			new DefaultDrawingLevel(4.236, false)
		};

		public DrawingLevelMemento[] Levels { get; set; }

		public FibonacciExpansionLevelCollectionMemento()
		{
			// Builds new mementos on every construction, so editing one instance's levels leaves
			// the defaults and other instances untouched; a loaded array replaces them through the
			// setter.
			Levels = _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class FibonacciExpansionLevelCollectionMementoMap : ClassMap<FibonacciExpansionLevelCollectionMemento>
	{
		public FibonacciExpansionLevelCollectionMementoMap()
		{
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
		}
	}
}
