/*
 * Ready provider that also exposes a listener-based change event alongside the base delegate
 * events.
 */
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Application.Ready
{
    public interface IReadyStatusProvider : IReadyStatusProviderBase
    {
        IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
    }
}
