/*
 * Keeps at most one highlighted item, because Add empties the collection before inserting and so a
 * new highlight replaces the previous one. SaveState hides the current items for a while. The
 * returned State builds a collection from the items present at that moment and empties the live
 * one. Its Dispose puts the saved items back, so wrapping work in a using block hides the
 * highlight for as long as the block runs.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Tablet
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope, new[] { typeof(IHighlightedChartPriceScrollableItemsRepository) })]
    public class HighlightedChartPriceScrollableItemsRepository : IHighlightedChartPriceScrollableItemsRepository
    {
        private readonly IRepositoryItemsCollection<IDomainObjectWithId> _items;

        public HighlightedChartPriceScrollableItemsRepository()
        {
            _items = new RepositoryItemsCollection<IDomainObjectWithId>(ThreadKind.Main);
        }

        public IRepositoryItems<IDomainObjectWithId> Items => _items;

        public void Add(IDomainObjectWithId domainObjectWithId)
        {
            // Clearing first keeps the count at no more than one: Add(a) followed by Add(b) leaves
            // only b.
            if (_items.Count > 0)
            {
                _items.Clear();
            }

            _items.Add(domainObjectWithId);
        }

        public void Remove(IDomainObjectWithId domainObjectWithId)
        {
            _items.Remove(domainObjectWithId);
        }

        public IDisposable SaveState()
        {
            return new State(this);
        }

        private class State : IDisposable
        {
            private readonly IRepositoryItemsCollection<IDomainObjectWithId> _items;
            private readonly HighlightedChartPriceScrollableItemsRepository _owner;

            public State(HighlightedChartPriceScrollableItemsRepository owner)
            {
                _owner = owner;
                // This is built before the clear below, so it holds the items that were present
                // when SaveState was called.
                _items = new RepositoryItemsCollection<IDomainObjectWithId>(owner._items, ThreadKind.Main);
                _owner._items.Clear();
            }

            public void Dispose()
            {
                // Clearing before AddRange drops anything added while the state was held. For
                // example, a highlight set inside the using block is discarded and the saved one
                // comes back.
                _owner._items.Clear();
                _owner._items.AddRange(_items);
            }
        }
    }
}
