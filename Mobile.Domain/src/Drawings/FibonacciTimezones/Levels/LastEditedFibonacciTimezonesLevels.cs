/*
 * Binds LastEditedLevelsBase to the Fibonacci timezones level memento and exports it under
 * ILastEditedFibonacciTimezonesLevels. The memento arrives wrapped in Lazy, so it is created only
 * on first use.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciTimezones.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedFibonacciTimezonesLevels))]
	public class LastEditedFibonacciTimezonesLevels : LastEditedLevelsBase<FibonacciTimezonesLevelCollectionMemento>, ILastEditedFibonacciTimezonesLevels
	{
		public LastEditedFibonacciTimezonesLevels(Lazy<FibonacciTimezonesLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
