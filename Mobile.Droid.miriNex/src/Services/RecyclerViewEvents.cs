/*
 * Fans scroll-change notifications out to registered recycler listeners through an event bound to
 * the main thread kind. RaiseScrollChanged calls OnScrollChanged on each listener, and Event
 * exposes subscription.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.miriNex.Services;

public class RecyclerViewEvents : IRecyclerViewEvents
{
    private readonly Event<IRecyclerEventsListener> _event = new Event<IRecyclerEventsListener>(ThreadKind.Main, true);

    public void RaiseScrollChanged()
    {
        _event.ForEachListener(l => l.OnScrollChanged());
    }

    public IEvent<IRecyclerEventsListener> Event => _event;
}
