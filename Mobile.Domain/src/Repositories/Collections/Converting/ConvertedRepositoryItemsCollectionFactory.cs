/*
 * Container-exported factory that builds converted collection views. It passes each view the
 * injected repository collection factory so that the view can create its own internal collection.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories.Collections.Converting;

[Export(typeof(IConvertedRepositoryItemsCollectionFactory))]
public class ConvertedRepositoryItemsCollectionFactory : IConvertedRepositoryItemsCollectionFactory
{
    private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

    public ConvertedRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
    {
        _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
    }

    public IDisposableRepositoryItems<TResult> Create<TSource, TResult>(IRepositoryItems<TSource> sourceRepositoryItems, IRepositoryItemsConverter<TSource, TResult> repositoryItemsConverter)
    {
        // The returned view is already subscribed to the source and filled with converted items.
        // Callers must dispose it to stop it listening to the source.
        return new ConvertedRepositoryItemsCollection<TSource, TResult>(sourceRepositoryItems, repositoryItemsConverter, _repositoryItemsCollectionFactory);
    }
}
