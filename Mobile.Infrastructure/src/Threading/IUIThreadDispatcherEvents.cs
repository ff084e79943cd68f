/*
 * Dispatcher events contract given its own type, with no members added.
 */
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Infrastructure.Threading
{
    public interface IUIThreadDispatcherEvents : IThreadDispatcherEvents
    {
    }
}
