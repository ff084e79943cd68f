/*
 * Joins the mobile dispatcher with the main-thread dispatcher, events and blocking marshaller
 * contracts.
 */
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Threading
{
    public interface IMobileMainThreadDispatcher : IMobileThreadDispatcher, IMainThreadDispatcher, IMainThreadDispatcherEvents, IBlockingMainThreadMarshaller
    {
    }
}
