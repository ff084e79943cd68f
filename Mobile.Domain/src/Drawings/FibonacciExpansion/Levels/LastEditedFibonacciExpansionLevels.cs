/*
 * Binds LastEditedLevelsBase to the Fibonacci expansion level memento and exports it under
 * ILastEditedFibonacciExpansionLevels. The memento arrives wrapped in Lazy, so it is created only
 * when its Value is first read.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciExpansion.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedFibonacciExpansionLevels))]
	public class LastEditedFibonacciExpansionLevels : LastEditedLevelsBase<FibonacciExpansionLevelCollectionMemento>, ILastEditedFibonacciExpansionLevels
	{
		public LastEditedFibonacciExpansionLevels(Lazy<FibonacciExpansionLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
