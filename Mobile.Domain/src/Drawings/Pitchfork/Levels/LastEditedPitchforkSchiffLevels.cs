using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedPitchforkSchiffLevels))]
	public class LastEditedPitchforkSchiffLevels : LastEditedLevelsBase<PitchforkSchiffLevelCollectionMemento>, ILastEditedPitchforkSchiffLevels
	{
		public LastEditedPitchforkSchiffLevels(Lazy<PitchforkSchiffLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
