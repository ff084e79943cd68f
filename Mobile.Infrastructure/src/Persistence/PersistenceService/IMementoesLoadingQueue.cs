/*
 * TryDequeue may return null; Remove takes an item out of the queue by its identity string.
 */
namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public interface IMementoesLoadingQueue
    {
        MementoQueueItem? TryDequeue();
        void Remove(string identity);
    }
}
