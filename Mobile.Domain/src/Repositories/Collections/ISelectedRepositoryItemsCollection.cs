/*
 * A disposable sequence of TProperty values whose Invalidate method takes a single T item.
 */
namespace Mobile.Domain.Repositories.Collections
{
    public interface ISelectedRepositoryItemsCollection<T, TProperty> : IDisposableRepositoryItems<TProperty>
    {
        void Invalidate(T item);
    }
}
