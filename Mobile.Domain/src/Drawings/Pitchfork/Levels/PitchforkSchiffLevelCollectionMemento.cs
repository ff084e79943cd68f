using System.Linq;
using Core.Mapper.Configuration;
using Mobile.Domain.ChartObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork.Levels
{
	public class PitchforkSchiffLevelCollectionMemento : ILevelCollectionMemento
	{
		private static readonly DefaultDrawingLevel[] _defaultLevels =
		{
			new DefaultDrawingLevel(0.25, false),
			new DefaultDrawingLevel(0.382, false),
			new DefaultDrawingLevel(0.5, true),
			new DefaultDrawingLevel(0.618, false),
			new DefaultDrawingLevel(0.75, false),
			new DefaultDrawingLevel(1, true),
			new DefaultDrawingLevel(1.5, false),
			new DefaultDrawingLevel(1.75, false),
			new DefaultDrawingLevel(2, false)
		};

		public DrawingLevelMemento[] Levels { get; set; }

		public PitchforkSchiffLevelCollectionMemento()
		{
			Levels = _defaultLevels.Select(level => new DrawingLevelMemento
			{
				Percentage = level.Value,
				IsDisplayed = level.IsEnabled
			}).ToArray();
		}
	}

	public class PitchforkSchiffLevelCollectionMementoMap : ClassMap<PitchforkSchiffLevelCollectionMemento>
	{
		public PitchforkSchiffLevelCollectionMementoMap()
		{
			MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
		}
	}
}
