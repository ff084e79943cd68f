/*
 * Write side of the blotter item store. It sets the ready, loading and history flags, accepts
 * single or batched item updates and applies them, appends history and clears items. It also
 * raises events that ask for updates, a refresh, or history older than a given id.
 */
using System;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Shall be called on UI thread
	/// </summary>
	public interface IWritableBlotterItemRepository
	{
		void SetIsReady(bool value);

		void SetIsLoading(bool value);

		void Reset();

		void SetHasMoreHistory(bool value);

		void AddUpdate(IBlotterItem addedOrUpdatedItem);

		void AddUpdates(IBlotterItem[] items);

		void ApplyUpdates();

		event Action UpdatesRequested;

		event MoreHistoryRequestedDelegate MoreHistoryRequested;

		event Action RefreshRequested;

		void AddHistory(IBlotterItem[] items);

		void ClearItems();
	}
}
