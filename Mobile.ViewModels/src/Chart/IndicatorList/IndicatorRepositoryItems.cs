/*
 * Keeps one flat main-thread collection of the indicator panel: a create-new-panel item, then each
 * group, each followed by its indicators. It follows the group collection's add and remove events
 * and, for each group, that group's own indicator add and remove events, so the flat list mirrors
 * both levels. Dispose detaches every one of these handlers. The factory builds each instance with
 * a fresh create-new-panel item.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
	using System.Collections.Generic;

	using Core.Container.Attributes;
	using Core.Tools.Threading;

	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.Domain.Repositories.Collections;

	public class IndicatorRepositoryItems : RepositoryItemsCollection<ISortOrder>, IIndicatorRepositoryItems
	{
		private readonly IRepositoryItems<IMainThreadIndicatorGroup> _indicatorGroups;

		public IndicatorRepositoryItems(
			CreateNewIndicatorPanelItem createNewIndicatorPanelItem,
			IRepositoryItems<IMainThreadIndicatorGroup> indicatorGroups)
			: base(ThreadKind.Main)
		{
			_indicatorGroups = indicatorGroups;
			_indicatorGroups.ItemsAdded += OnIndicatorGroupsAdded;
			_indicatorGroups.ItemsRemoved += OnIndicatorGroupsRemoved;

			// Added before any group, so it is the first item inserted.
			Add(createNewIndicatorPanelItem);

			// Existing groups go through the same handler as later additions, so they are added
			// and their indicator events are subscribed in the same way.
			OnIndicatorGroupsAdded(_indicatorGroups);
		}

		private void OnIndicatorGroupsAdded(IReadOnlyCollection<IMainThreadIndicatorGroup> newItems)
		{
			foreach (var group in newItems)
			{
				Add(group);
				AddRange(group.Indicators);
				group.Indicators.ItemsAdded += OnIndicatorsInGroupAdded;
				group.Indicators.ItemsRemoved += OnIndicatorsInGroupRemoved;
			}
		}

		private void OnIndicatorGroupsRemoved(IReadOnlyCollection<IMainThreadIndicatorGroup> removedItems)
		{
			foreach (var group in removedItems)
			{
				Remove(group);
				// The group's current indicators are removed along with the group, and its
				// handlers are detached so later changes to the removed group no longer reach this
				// list.
				RemoveRange(group.Indicators);
				group.Indicators.ItemsAdded -= OnIndicatorsInGroupAdded;
				group.Indicators.ItemsRemoved -= OnIndicatorsInGroupRemoved;
			}
		}

		private void OnIndicatorsInGroupAdded(IReadOnlyCollection<IMainThreadIndicatorSettings> newItems)
		{
			AddRange(newItems);
		}

		private void OnIndicatorsInGroupRemoved(IReadOnlyCollection<IMainThreadIndicatorSettings> removedItems)
		{
			RemoveRange(removedItems);
		}

		public void Dispose()
		{
			// Walks the groups present now; groups removed earlier were already detached in
			// OnIndicatorGroupsRemoved.
			foreach (var group in _indicatorGroups)
			{
				group.Indicators.ItemsAdded -= OnIndicatorsInGroupAdded;
				group.Indicators.ItemsRemoved -= OnIndicatorsInGroupRemoved;
			}

			_indicatorGroups.ItemsAdded -= OnIndicatorGroupsAdded;
			_indicatorGroups.ItemsRemoved -= OnIndicatorGroupsRemoved;
		}
	}

	[Export(InstanceKind.Shared, typeof(IIndicatorRepositoryItemsFactory))]
	public class IndicatorRepositoryItemsFactory : IIndicatorRepositoryItemsFactory
	{
		public IIndicatorRepositoryItems Create(
			IRepositoryItems<IMainThreadIndicatorGroup> indicatorGroups)
		{
			return new IndicatorRepositoryItems(new CreateNewIndicatorPanelItem(), indicatorGroups);
		}
	}
}
