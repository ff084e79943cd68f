/*
 * Keeps a per-user list of at most ten recently used indicators, persisted in the current user's
 * memento as name and timestamp pairs. On construction and whenever the current user's memento
 * changes, the list is rebuilt by resolving each stored name against the indicator registry and
 * copying its stored timestamp onto the result. Names the registry no longer knows are dropped.
 * MarkAsUsed adds or refreshes an entry, evicts the oldest once the list grows past ten, writes
 * the whole list back to the memento and then raises OrderChanged.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.Indicators.List;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;

namespace Mobile.Infrastructure.Chart
{
    [Export(InstanceKind.Singleton, typeof(IRecentlyUsedIndicatorsService))]
    public sealed class RecentlyUsedIndicatorsService : PerPellaroPersistenceServiceBase<RecentlyUsedIndicatorsMemento>,
        IRecentlyUsedIndicatorsService
    {
        private readonly IIndicatorRegistry _indicatorRegistry;
        /// <summary>
        /// Not readonly because a user switch replaces the whole collection; Items returns
        /// whichever instance is current.
        /// </summary>
        private RepositoryItemsCollection<IndicatorMetadata> _items;

        public RecentlyUsedIndicatorsService(RecentlyUsedIndicatorsPerPellaroMemento memento,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IIndicatorRegistry indicatorRegistry,
            IMementoFactory mementoFactory)
            : base(memento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _indicatorRegistry = indicatorRegistry;
            _items = GetItemsFromMemento();
        }

        public IRepositoryItems<IndicatorMetadata> Items => _items;

        public void MarkAsUsed(string indicatorName)
        {
            // SingleOrDefault throws if the list holds the same name twice; the add path below
            // only adds a name that was not found, so MarkAsUsed itself does not create
            // duplicates.
            var item = FindItemByName(indicatorName);

            if (item == null)
            {
                // A name the registry does not know, or whose metadata is not an
                // IndicatorMetadata, yields null; the call then changes no item but still saves
                // the memento and raises OrderChanged.
                var indicatorMetadata = GetIndicatorMetadataByName(indicatorName) as IndicatorMetadata;

                if (indicatorMetadata != null)
                {
                    _items.Add(indicatorMetadata);
                    item = indicatorMetadata;
                }
            }

            if (item != null)
            {
                item.LastAccessTimestamp = DateTime.UtcNow.Ticks;
            }

            // At most one item is evicted per call, the one with the smallest timestamp. Example:
            // with ten items, marking a new name makes eleven and the oldest is removed, leaving
            // ten; refreshing an existing name keeps ten and removes nothing.
            if (_items.Count > 10)
            {
                var itemToRemove = _items.MinBy(metadata => metadata.LastAccessTimestamp);
                _items.Remove(itemToRemove.NotNull());
            }

            UpdateMementoFromItems();

            OrderChanged.Raise();
        }

        public event Action OrderChanged;

        private IndicatorMetadata GetIndicatorMetadataFromMemento(RecentlyUsedIndicatorParamsMemento indicatorParam)
        {
            var indicatorMetadata = GetIndicatorMetadataByName(indicatorParam.Name) as IndicatorMetadata;

            if (indicatorMetadata == null)
            {
                return null;
            }

            // The stored timestamp is written onto the registry's metadata object, so eviction in
            // MarkAsUsed compares times restored from the memento.
            indicatorMetadata.LastAccessTimestamp = indicatorParam.Timestamp;
            return indicatorMetadata;
        }

        private IIndicatorMetadata GetIndicatorMetadataByName(string indicatorName)
        {
            // Throws if the registry has two indicators with this name; returns null if it has
            // none.
            return _indicatorRegistry.IndicatorMetadatas.SingleOrDefault(at => at.Name == indicatorName);
        }

        private IndicatorMetadata FindItemByName(string indicatorName)
        {
            return _items.SingleOrDefault(i => i.Name == indicatorName);
        }

        private void UpdateMementoFromItems()
        {
            // Replaces the stored list wholesale, in the collection's current order, so the
            // memento mirrors _items after every MarkAsUsed.
            MementoForCurrentUser.IndicatorParams = _items
                .Select(p => new RecentlyUsedIndicatorParamsMemento
                {
                    Name = p.Name,
                    Timestamp = p.LastAccessTimestamp
                })
                .ToList();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            _items = GetItemsFromMemento();
        }

        private RepositoryItemsCollection<IndicatorMetadata> GetItemsFromMemento()
        {
            return new RepositoryItemsCollection<IndicatorMetadata>(
                MementoForCurrentUser.IndicatorParams
                    .Select(GetIndicatorMetadataFromMemento)
                    .ExceptNull()
                );
        }
    }
}
