/*
 * Container-exported factory that builds filtered views over a source collection and hands each
 * view its injected collection factory for the internal subset. Create gives a view refreshed by
 * source events and filter changes; CreateUpdatable, for items that raise Updated, also refreshes
 * whenever a source item reports an update.
 */
using Core.Container.Attributes;
using Mobile.Domain.Equality;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    [Export(InstanceKind.MultipleInstance, typeof(IFilteredRepositoryItemsCollectionFactory))]
    public class FilteredRepositoryItemsCollectionFactory : IFilteredRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public FilteredRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }
        
        public IFilteredRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter)
        {
            return new FilteredRepositoryItemsCollection<T>(sourceItems, filter, _repositoryItemsCollectionFactory);
        }

        public IFilteredRepositoryItemsCollection<T> CreateUpdatable<T>(IRepositoryItems<T> sourceItems,
            IRepositoryItemsFilter<T> filter) where T : INotifyUpdated
        {
            // The caller must Dispose the result to unhook its handlers from every source item.
            return new UpdatableFilteredRepositoryItemsCollection<T>(sourceItems, filter, _repositoryItemsCollectionFactory);
        }
    }
}
