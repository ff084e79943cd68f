/*
 * Extension methods that wrap an IRepositoryItems source in derived objects: an added-items
 * listener returned as IDisposable, a projection through a selector, and a distinct view.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections
{
    public static class RepositoryItemsExtensions
    {
        public static IDisposable InvokeOnceWhenAdded<T>(this IRepositoryItems<T> repositoryItems, Action<IEnumerable<T>> action)
        {
            return new RepositoryItemsAddedListener<T>(repositoryItems, action);
        }

        /// <summary>
        /// The returned view subscribes to the source immediately and stays subscribed until it is
        /// disposed.
        /// </summary>
        public static ISelectedRepositoryItemsCollection<T, TSelected> AsSelected<T, TSelected>(this IRepositoryItems<T> repositoryItems, Func<T, TSelected> selector)
        {
            return new SelectedRepositoryItemsCollection<T, TSelected>(repositoryItems, selector);
        }

        public static IDisposableRepositoryItems<T> AsDistinct<T>(this IRepositoryItems<T> repositoryItems)
        {
            // Both AsDistinct overloads build the same view with a directly created
            // RepositoryItemsCollectionFactory; the second is chosen for arguments statically
            // typed as IRepositoryItemsCollection.
            return new DistinctRepositoryItemsCollection<T>(repositoryItems, new RepositoryItemsCollectionFactory());
        }

        public static IDisposableRepositoryItems<T> AsDistinct<T>(this IRepositoryItemsCollection<T> repositoryItems)
        {
            return new DistinctRepositoryItemsCollection<T>(repositoryItems, new RepositoryItemsCollectionFactory());
        }
    }
}
