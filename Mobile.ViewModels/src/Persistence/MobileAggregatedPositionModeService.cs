/*
 * Stores the aggregated-position mode in the positions tab memento, reading and writing that
 * memento directly. Every call to SetAggregationMode raises Changed with the new value, even when
 * it equals the current one.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Persistence
{
	[Export(typeof(IMobileAggregatedPositionModeService), typeof(IAggregatedPositionStateProvider))]
	public class MobileAggregatedPositionModeService : IMobileAggregatedPositionModeService, IAggregatedPositionStateProvider
	{
		public MobileAggregatedPositionModeService(PositionsTabViewModelMemento positionsTabViewModelMemento)
		{
			_positionsTabViewModelMemento = positionsTabViewModelMemento;
		}

		public bool IsAggregatedModeEnabled
		{
			get => _positionsTabViewModelMemento.IsAggregated;
			private set
			{
				_positionsTabViewModelMemento.IsAggregated = value;
				// Changed is raised after the memento is written, so a handler that reads
				// IsAggregatedModeEnabled gets the new value.
				Changed.Raise(value);
			}
		}

		public event Action<bool> Changed;

		public void SetAggregationMode(bool isAggregatedModeEnabled)
		{
			IsAggregatedModeEnabled = isAggregatedModeEnabled;
		}

		#region Fields

		private readonly PositionsTabViewModelMemento _positionsTabViewModelMemento;

		#endregion
	}
}
