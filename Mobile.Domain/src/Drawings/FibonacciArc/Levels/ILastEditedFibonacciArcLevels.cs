/*
 * Marks the last edited Fibonacci arc levels, adding no members to ILastEditedLevels.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciArc.Levels
{
	public interface ILastEditedFibonacciArcLevels : ILastEditedLevels
	{
	}
}
