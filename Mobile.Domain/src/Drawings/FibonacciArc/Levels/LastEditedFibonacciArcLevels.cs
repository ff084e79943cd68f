/*
 * Exported as ILastEditedFibonacciArcLevels with the default instance kind. All behaviour comes
 * from LastEditedLevelsBase, which receives a lazily created arc-levels memento.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciArc.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedFibonacciArcLevels))]
	public class LastEditedFibonacciArcLevels : LastEditedLevelsBase<FibonacciArcLevelCollectionMemento>, ILastEditedFibonacciArcLevels
	{
		public LastEditedFibonacciArcLevels(Lazy<FibonacciArcLevelCollectionMemento> memento) : base(memento)
		{
		}
	}
}
