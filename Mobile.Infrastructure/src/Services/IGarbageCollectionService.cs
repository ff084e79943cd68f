/*
 * Exposes garbage collection and waiting for pending finalizers as two separate calls.
 */
namespace Mobile.Infrastructure.Services
{
    public interface IGarbageCollectionService
    {
        void CollectGarbage();
        void WaitForPendingFinalizers();
    }
}
