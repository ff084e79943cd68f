/*
 * Container-exported factory that creates joint collections over any number of sources, passing
 * along its injected collection factory for the merged internal collection; disposing the result
 * passes each source to DisposeIfDisposable.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories.Collections.Joint
{
    [Export(InstanceKind.MultipleInstance, typeof(IJointRepositoryItemsCollectionFactory))]
    public class JointRepositoryItemsCollectionFactory : IJointRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public JointRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        public IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections)
        {
            return new JointRepositoryItemsCollection<T>(_repositoryItemsCollectionFactory, itemsCollections);
        }
    }
}
