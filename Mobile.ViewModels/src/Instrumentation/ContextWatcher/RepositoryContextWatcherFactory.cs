/*
 * Hands out watchers that keep an order or position context tied to the repository the item came
 * from. Each watcher subscribes to the repository's added and removed events when it is
 * constructed and compares items with the context value by Id only. Watchers stay subscribed until
 * they are disposed, and the repository is read again during removal handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    [Export(InstanceKind.Single, typeof(IRepositoryContextWatcherFactory))]
    public class RepositoryContextWatcherFactory : IRepositoryContextWatcherFactory
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly IPositionRepository _positionRepository;

        public RepositoryContextWatcherFactory(IPendingOrderRepository pendingOrderRepository, IPositionRepository positionRepository)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _positionRepository = positionRepository;
        }

        public IRepositoryContextWatcher<IOrder> CreateForOrder(IContext<IOrder> orderContext)
        {
            // Orders are watched in the pending-order repository's items.
            return new RepositoryContextWatcher<IOrder>(orderContext, _pendingOrderRepository.Items);
        }

        public IRepositoryContextWatcher<IPosition> CreateForPosition(IPositionContext positionContext)
        {
            // The position context is passed as IContext<IPosition> and watched against the
            // position repository's positions.
            return new RepositoryContextWatcher<IPosition>(positionContext, _positionRepository.Positions);
        }

        /// <summary>
        /// Keeps the context on the repository's item with the same id: a re-added item replaces the
        /// context's value, a removed one raises ItemNotFound.
        /// </summary>
        private sealed class RepositoryContextWatcher<T> : IRepositoryContextWatcher<T> where T : IDomainObjectWithId
        {
            private readonly IRepositoryItems<T> _items;

            public RepositoryContextWatcher(IContext<T> context, IRepositoryItems<T> items)
            {
                Context = context;
                _items = items;
                _items.ItemsAdded += OnItemsAdded;
                _items.ItemsRemoved += OnItemsRemoved;
            }

            public IContext<T>? Context { get; }

            public event Action? ItemNotFound;

            private void OnItemsAdded(IReadOnlyCollection<T> newItems)
            {
                if (Context == null)
                {
                    return;
                }

                // A context with no value is left alone by both handlers.
                var current = Context.Value;
                if (current == null)
                {
                    return;
                }

                var replacement = newItems.FirstOrDefault(item => item.Id == current.Id);
                // Example: the context holds order 7, and an added batch holds another instance
                // with Id 7, so that instance becomes the value. The same instance arriving again
                // changes nothing.
                if (replacement != null && !ReferenceEquals(replacement, current))
                {
                    Context.Value = replacement;
                }
            }

            private void OnItemsRemoved(IReadOnlyCollection<T> removedItems)
            {
                if (Context == null)
                {
                    return;
                }

                var current = Context.Value;
                // Removals of other Ids are ignored.
                if (current == null || removedItems.All(item => item.Id != current.Id))
                {
                    return;
                }

                // A replacement may already be in the repository; only a missing item is reported.
                if (_items.All(item => item.Id != current.Id))
                {
                    // The context keeps its old value after this is raised.
                    ItemNotFound.Raise();
                }
            }

            public void Dispose()
            {
                // Must be called to drop the subscriptions, and the context itself is not
                // disposed.
                _items.ItemsAdded -= OnItemsAdded;
                _items.ItemsRemoved -= OnItemsRemoved;
            }
        }
    }
}
