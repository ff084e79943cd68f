/*
 * Extends the filtered view so that changes inside items, not only additions and removals,
 * re-evaluate the filter. It subscribes to Updated on every source item present at construction
 * and keeps those subscriptions in step through the source's ItemsAdded and ItemsRemoved events.
 * Any update triggers a full Refresh of the subset. Dispose unhooks from the current source items
 * and events before calling the base Dispose.
 */
using System.Collections.Generic;
using Mobile.Domain.Equality;

using Core.Tools.Extensions;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public class UpdatableFilteredRepositoryItemsCollection<T> : FilteredRepositoryItemsCollection<T> where T : INotifyUpdated
    {
        private readonly IRepositoryItems<T> _sourceItems;

        public UpdatableFilteredRepositoryItemsCollection(IRepositoryItems<T> sourceItems,
            IRepositoryItemsFilter<T> filter, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory) :
            base(sourceItems, filter, repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            sourceItems.ForEach(SubscribeToItem);
            sourceItems.ItemsAdded += OnItemsAdded;
            sourceItems.ItemsRemoved += OnItemsRemoved;
        }

        private void OnItemsAdded(IEnumerable<T> newItems)
        {
            newItems.ForEach(SubscribeToItem);
        }

        private void OnItemsRemoved(IEnumerable<T> removedItems)
        {
            removedItems.ForEach(UnsubscribeFromItem);
        }

        private void SubscribeToItem(T item)
        {
            item.Updated += OnItemUpdated;
        }

        private void UnsubscribeFromItem(T item)
        {
            item.Updated -= OnItemUpdated;
        }

        private void OnItemUpdated()
        {
            // A full Refresh runs instead of the per-item one because this handler receives no
            // reference to the updated item.
            Refresh();
        }

        public override void Dispose()
        {
            _sourceItems.ForEach(UnsubscribeFromItem);
            _sourceItems.ItemsAdded -= OnItemsAdded;
            _sourceItems.ItemsRemoved -= OnItemsRemoved;
            base.Dispose();
        }
    }
}
