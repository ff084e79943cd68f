/*
 * Marker interface adding no members to ILastEditedLevels, typed for Fibonacci timezone levels.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciTimezones.Levels
{
	public interface ILastEditedFibonacciTimezonesLevels : ILastEditedLevels
	{
	}
}
