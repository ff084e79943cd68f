/*
 * Holds the remembered price and time levels of Fibonacci fans and exposes them as drawing levels.
 * The memento starts with seven default levels for each axis, and the map names its two
 * collections for persistence. LastEditedFibonacciFanLevels reads and replaces both arrays through
 * a memento that is created lazily.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciFan.Levels
{
	public class FibonacciFanLevelCollectionMemento : Mobile.Domain.Persistence.IRootMemento, Mobile.Domain.Persistence.IStorableMemento
	{
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0, true),
			new DefaultDrawingLevel(0.236, false),
			new DefaultDrawingLevel(0.382, true),
			new DefaultDrawingLevel(0.5, true),
			new DefaultDrawingLevel(0.618, true),
			new DefaultDrawingLevel(0.786, false),
			new DefaultDrawingLevel(1, true),
		};

		public DrawingLevelMemento[] PriceLevels { get; set; }

		public DrawingLevelMemento[] TimeLevels { get; set; }

		public FibonacciFanLevelCollectionMemento()
		{
			PriceLevels = CreateDefaultLevels();
			// Calling CreateDefaultLevels twice gives each axis its own memento objects, so
			// editing a price level never changes a time level.
			TimeLevels = CreateDefaultLevels();
		}

		private static DrawingLevelMemento[] CreateDefaultLevels()
		{
			return _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class FibonacciFanLevelCollectionMementoMap : ClassMap<FibonacciFanLevelCollectionMemento>
	{
		public FibonacciFanLevelCollectionMementoMap()
		{
			MapAsCollection("PriceLevels", m => m.PriceLevels, (m, value) => m.PriceLevels = value);
			MapAsCollection("TimeLevels", m => m.TimeLevels, (m, value) => m.TimeLevels = value);
		}
	}

	[Export(default(InstanceKind), typeof(ILastEditedFibonacciFanLevels))]
	public class LastEditedFibonacciFanLevels : ILastEditedFibonacciFanLevels
	{
		private readonly Lazy<FibonacciFanLevelCollectionMemento> _memento;

		public LastEditedFibonacciFanLevels(Lazy<FibonacciFanLevelCollectionMemento> memento)
		{
			_memento = memento;
		}

		/// <summary>
		/// Each read wraps the stored mementos in new DrawingLevel objects, so setting a property
		/// on a returned level writes straight into the memento.
		/// </summary>
		public IDrawingLevel[] PriceLevels => ToLevels(_memento.Value.PriceLevels);

		public IDrawingLevel[] TimeLevels => ToLevels(_memento.Value.TimeLevels);

		public void SetLevels(IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels)
		{
			// The arrays are replaced with copies made by DrawingLevelMemento.From, so later edits
			// to the levels passed in do not reach the memento. A null array makes Select throw
			// before anything is replaced.
			_memento.Value.PriceLevels = priceLevels.Select(DrawingLevelMemento.From).ToArray();
			_memento.Value.TimeLevels = timeLevels.Select(DrawingLevelMemento.From).ToArray();
		}

		private static IDrawingLevel[] ToLevels(DrawingLevelMemento[] mementos)
		{
			return mementos.Select(level => (IDrawingLevel)new DrawingLevel(level)).ToArray();
		}
	}
}
