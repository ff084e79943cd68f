/*
 * Joins the thread dispatcher, its events and the blocking marshaller into one contract, adding no
 * members.
 */
using Core.Tools.Threading;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Infrastructure.Threading
{
    public interface IMobileThreadDispatcher : IThreadDispatcher, IThreadDispatcherEvents, IBlockingThreadMarshaller
    {
    }
}
