/*
 * A disposable repository item sequence that can be refreshed and asked whether it holds a value.
 */
namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public interface IFilteredRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
        void Refresh();
        bool Contains(T value);
    }
}
