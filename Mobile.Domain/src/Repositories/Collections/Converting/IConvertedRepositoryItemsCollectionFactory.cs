/*
 * Contract for building a disposable, converted view of a source repository collection with a
 * given converter.
 */
namespace Mobile.Domain.Repositories.Collections.Converting;

public interface IConvertedRepositoryItemsCollectionFactory
{
    IDisposableRepositoryItems<TResult> Create<TSource, TResult>(IRepositoryItems<TSource> sourceRepositoryItems, IRepositoryItemsConverter<TSource, TResult> repositoryItemsConverter);
}
