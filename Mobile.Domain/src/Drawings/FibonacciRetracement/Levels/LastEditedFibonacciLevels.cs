/*
 * Binds LastEditedLevelsBase to the Fibonacci retracement level memento and exports it under
 * ILastEditedFibonacciLevels, delaying creation of the memento through Lazy.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedFibonacciLevels))]
	public class LastEditedFibonacciLevels : LastEditedLevelsBase<FibonacciLevelCollectionMemento>, ILastEditedFibonacciLevels
	{
		public LastEditedFibonacciLevels(Lazy<FibonacciLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
