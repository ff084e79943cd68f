/*
 * Adapts three delegates to IRepositoryItemsEventsListener, so a caller can register lambdas on a
 * collection's ItemsEvents without writing a listener class. Each interface method calls its
 * stored delegate with the same argument, and the added and removed collections are passed on as
 * IEnumerable.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections
{
    public class RepositoryItemsEventsListener<T> : IRepositoryItemsEventsListener<T>
    {
        private readonly Action<IEnumerable<T>> _onItemsAdded;
        private readonly Action<IEnumerable<T>> _onItemsRemoved;
        private readonly Action _onCollectionCleared;

        /// <summary>
        /// None of the delegates is checked here, so each must be non-null before its event fires.
        /// </summary>
        public RepositoryItemsEventsListener(Action<IEnumerable<T>> onItemsAdded, Action<IEnumerable<T>> onItemsRemoved, Action onCollectionCleared)
        {
            _onItemsAdded = onItemsAdded;
            _onItemsRemoved = onItemsRemoved;
            _onCollectionCleared = onCollectionCleared;
        }

        public void OnCollectionCleared()
        {
            _onCollectionCleared();
        }

        public void OnItemsAdded(IReadOnlyCollection<T> items)
        {
            _onItemsAdded(items);
        }

        public void OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            _onItemsRemoved(items);
        }
    }
}
