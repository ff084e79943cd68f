using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedPitchforkModifiedSchiffLevels))]
	public class LastEditedPitchforkModifiedSchiffLevels : LastEditedLevelsBase<PitchforkModifiedSchiffLevelCollectionMemento>, ILastEditedPitchforkModifiedSchiffLevels
	{
		public LastEditedPitchforkModifiedSchiffLevels(Lazy<PitchforkModifiedSchiffLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
