/*
 * Test tool contract for an asynchronous garbage collection that callers await.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.TestTools.GC
{
    public interface ICollectGarbageTestToolService
    {
        Task CollectGarbageAsync();
    }
}
