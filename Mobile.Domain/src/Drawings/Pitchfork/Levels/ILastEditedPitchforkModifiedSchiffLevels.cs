using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork.Levels
{
	public interface ILastEditedPitchforkModifiedSchiffLevels : ILastEditedLevels
	{
	}
}
