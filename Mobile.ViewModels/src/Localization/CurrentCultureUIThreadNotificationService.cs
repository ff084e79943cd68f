/*
 * Keeps one listener event and, when RaiseCurrentCultureChanged runs, calls
 * OnCurrentCultureChangedInUIThread on each registered listener. It does no thread switching
 * itself, so the caller must already be on the UI thread.
 */
using Mobile.Domain.Application.Events;

namespace Mobile.ViewModels.Localization
{
    /// <summary>Tells UI-thread listeners that the current culture changed; called on the UI thread.</summary>
    public class CurrentCultureUIThreadNotificationService : ICurrentCultureUIThreadNotificationService
    {
        private readonly Event<ICurrentCultureChangedUIThreadListener> _currentCultureChangedEvent =
            new Event<ICurrentCultureChangedUIThreadListener>();

        public IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent => _currentCultureChangedEvent;

        public void RaiseCurrentCultureChanged()
        {
            _currentCultureChangedEvent.ForEachListener(listener => listener.OnCurrentCultureChangedInUIThread());
        }
    }
}
