/*
 * Marker interface adding no members to ILastEditedLevels, typed for Fibonacci retracement levels.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
	public interface ILastEditedFibonacciLevels : ILastEditedLevels
	{
	}
}
