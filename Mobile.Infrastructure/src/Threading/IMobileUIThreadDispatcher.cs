/*
 * Joins the mobile dispatcher with the UI-thread dispatcher, events and blocking marshaller
 * contracts.
 */
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Threading
{
    public interface IMobileUIThreadDispatcher : IMobileThreadDispatcher, IUIThreadDispatcher, IUIThreadDispatcherEvents, IBlockingUIThreadMarshaller
    {
    }
}
