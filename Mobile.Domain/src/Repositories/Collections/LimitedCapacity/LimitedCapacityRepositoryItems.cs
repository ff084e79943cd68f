/*
 * Keeps at most capacity items from a source collection, taking the first ones in the order of the
 * given comparer. It starts empty and reacts to the source's add, remove and clear events.
 * UpdateSorting recomputes the top items from the whole source for when the order of held items
 * may have changed. Every path ends in AddRange or RemoveRange on this collection, so its own
 * subscribers see incremental changes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Repositories.Collections.LimitedCapacity
{
    public class LimitedCapacityRepositoryItems<T> : RepositoryItemsCollection<T>, ILimitedCapacityRepositoryItems<T>
    {
        private readonly int _capacity;
        private readonly IComparer<T> _orderComparer;
        private readonly IRepositoryItems<T> _sourceCollection;

        public LimitedCapacityRepositoryItems(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer) : 
            base(Enumerable.Empty<T>())
        {
            _sourceCollection = sourceCollection;
            _capacity = capacity;
            _orderComparer = orderComparer;
            _sourceCollection.ItemsAdded += OnLimitedItemsAdded;
            _sourceCollection.ItemsRemoved += OnLimitedItemsRemoved;
            _sourceCollection.Cleared += OnLimitedItemsCleared;
            
            // The initial fill treats the whole source as newly added items.
            OnLimitedItemsAdded(_sourceCollection);
        }

        public virtual void UpdateSorting()
        {
            var items = _sourceCollection
                .OrderBy(arg => arg, _orderComparer)
                .Take(_capacity)
                .ToArray();
            SetNewItems(items);
        }

        private void OnLimitedItemsCleared()
        {
            Clear();
        }

        private void OnLimitedItemsRemoved(IEnumerable<T> removedItems)
        {
            // Only removed items that are currently held matter, and each frees a slot for the
            // best-ordered source item not held. Example: capacity 2, source ordered b, c after a
            // was removed, holding a and b; a goes and c fills the slot.
            var actuallyRemovedItemsCount = removedItems.Intersect(this).ToArray();
            RemoveRange(actuallyRemovedItemsCount);
            
            var newItems = _sourceCollection
                .Except(this)
                .OrderBy(arg => arg, _orderComparer)
                .Take(actuallyRemovedItemsCount.Length)
                .ToArray();
            
            AddRange(newItems);
        }

        private void OnLimitedItemsAdded(IEnumerable<T> newItems)
        {
            // Merges held items with the new ones and keeps the first capacity of them in order.
            var items = this
                .Concat(newItems)
                .OrderBy(arg => arg, _orderComparer)
                .Take(_capacity);
            SetNewItems(items);
        }

        private void SetNewItems(IEnumerable<T> items)
        {
            var itemsToAdd = items
                .Except(this)
                .ToArray();
            AddRange(itemsToAdd);
            
            // Items are added first, then anything past capacity is trimmed in order; example:
            // capacity 2 holding b and c, a arrives and is added, then c, now third, is removed.
            var itemsToRemove = this
                .OrderBy(arg => arg, _orderComparer)
                .Skip(_capacity)
                .ToArray();
            RemoveRange(itemsToRemove);
        }
        public virtual void Dispose()
        {
            _sourceCollection.ItemsAdded -= OnLimitedItemsAdded;
            _sourceCollection.ItemsRemoved -= OnLimitedItemsRemoved;
            _sourceCollection.Cleared -= OnLimitedItemsCleared;
        }
    }
}
