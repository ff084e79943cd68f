using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedPitchforkAndrewsLevels))]
	public class LastEditedPitchforkAndrewsLevels : LastEditedLevelsBase<PitchforkAndrewsLevelCollectionMemento>, ILastEditedPitchforkAndrewsLevels
	{
		public LastEditedPitchforkAndrewsLevels(Lazy<PitchforkAndrewsLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
