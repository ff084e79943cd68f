/*
 * Marker interface adding no members to ILastEditedLevels, typed for Fibonacci expansion levels.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciExpansion.Levels
{
	public interface ILastEditedFibonacciExpansionLevels : ILastEditedLevels
	{
	}
}
