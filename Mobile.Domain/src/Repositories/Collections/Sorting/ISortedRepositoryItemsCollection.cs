/*
 * A disposable item sequence whose order can be updated one item at a time.
 */
namespace Mobile.Domain.Repositories.Collections.Sorting
{
    public interface ISortedRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
        void UpdateSorting(T item);
    }
}
