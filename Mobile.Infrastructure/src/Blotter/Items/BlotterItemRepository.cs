/*
 * Holds the shown items, a pending update list, and flags for updates, more history, loading and
 * ready. The request methods only raise events; the setters, AddHistory, AddUpdate and
 * ApplyUpdates are called back by the controller. Every change to the shown list goes through
 * Merge, which rebuilds it from AddNewBlotterItemsService so that equal items are replaced and
 * order is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// The blotter items shown to the user. Live items arrive as pending updates and join the list
	/// only when applied; history pages join it at once. Requests from the views are passed on as
	/// events to whoever loads the items.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(IBlotterItemRepository), typeof(IWritableBlotterItemRepository))]
	public class BlotterItemRepository : ReadyStatusProviderBase, IBlotterItemRepository, IWritableBlotterItemRepository
	{
		private readonly IAddNewBlotterItemsService _addNewBlotterItemsService;
		private readonly VariableValueSource<bool> _hasMoreHistory = new VariableValueSource<bool>(false);
		private readonly VariableValueSource<bool> _hasUpdates = new VariableValueSource<bool>(false);
		private readonly RepositoryItemsCollection<IBlotterItem> _items = new RepositoryItemsCollection<IBlotterItem>(ThreadKind.Main);
		private readonly List<IBlotterItem> _pendingUpdates = new List<IBlotterItem>();
		private bool _isLoading;

		public BlotterItemRepository(IAddNewBlotterItemsService addNewBlotterItemsService)
		{
			_addNewBlotterItemsService = addNewBlotterItemsService;
		}

		public IRepositoryItems<IBlotterItem> Items => _items;

		public IValueSource<bool> HasUpdates => _hasUpdates;

		public IValueSource<bool> HasMoreHistory => _hasMoreHistory;

		public bool IsLoading => _isLoading;

		public event Action IsLoadingChanged;

		public event Action UpdatesRequested;

		public event MoreHistoryRequestedDelegate MoreHistoryRequested;

		public event Action RefreshRequested;

		public void RequestUpdates()
		{
			UpdatesRequested?.Invoke();
		}

		/// <summary>
		/// Asks for the page older than the oldest item held; with no items, older than the newest
		/// possible one.
		/// </summary>
		public void RequestMoreHistory()
		{
			// For ids 30, 20 and null in list order, the last id present is 20, and that is the id
			// passed on.
			var oldestKnownId = _items.Select(item => item.DynamicAndNotUniqueId).LastOrDefault(id => id.HasValue);
			MoreHistoryRequested?.Invoke(oldestKnownId ?? long.MaxValue);
		}

		public void Refresh()
		{
			RefreshRequested?.Invoke();
		}

		public void SetIsReady(bool value)
		{
			IsReady = value;
		}

		public void SetIsLoading(bool value)
		{
			// Raises IsLoadingChanged only on an actual change, so repeated calls with the same
			// value are silent.
			if (_isLoading == value)
				return;

			_isLoading = value;
			IsLoadingChanged?.Invoke();
		}

		public void Reset()
		{
			// Clears pending updates, both flags and the list, and drops loading and ready. The
			// controller calls this before each newest page and when the loader stops being ready.
			_pendingUpdates.Clear();
			_hasUpdates.SetValue(false);
			_hasMoreHistory.SetValue(false);
			ClearItems();
			SetIsLoading(false);
			IsReady = false;
		}

		public void SetHasMoreHistory(bool value)
		{
			_hasMoreHistory.SetValue(value);
		}

		public void AddUpdate(IBlotterItem addedOrUpdatedItem)
		{
			// Pending updates stay hidden until ApplyUpdates, but HasUpdates turns true so a view
			// can offer them.
			_pendingUpdates.Add(addedOrUpdatedItem);
			_hasUpdates.SetValue(true);
		}

		public void AddUpdates(IBlotterItem[] items)
		{
			// An empty batch leaves HasUpdates unchanged.
			if (items.Length == 0)
				return;

			_pendingUpdates.AddRange(items);
			_hasUpdates.SetValue(true);
		}

		public void ApplyUpdates()
		{
			// Copying first empties the pending list and flag before Merge runs on the copy.
			var updates = _pendingUpdates.ToArray();
			_pendingUpdates.Clear();
			_hasUpdates.SetValue(false);
			Merge(updates);
		}

		public void AddHistory(IBlotterItem[] items)
		{
			Merge(items);
		}

		public void ClearItems()
		{
			_items.Clear();
		}

		private void Merge(IReadOnlyList<IBlotterItem> newItems)
		{
			// An empty list leaves the items untouched, avoiding a clear and refill.
			if (newItems.Count == 0)
				return;

			// The whole list is cleared and refilled with the merged result rather than edited in
			// place.
			var merged = _addNewBlotterItemsService.MergeAndSort(_items.ToArray(), newItems);
			_items.Clear();
			_items.AddRange(merged);
		}
	}
}
