/*
 * A service marked for the UI-thread zone. It exposes a culture-changed event of listeners and a
 * method that raises it.
 */
using Mobile.Domain.Application.Events;
using Core.Tools.Attributes;

namespace Mobile.ViewModels.Localization
{
    [UIThreadZone]
    public interface ICurrentCultureUIThreadNotificationService
    {
        IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent { get; }

        void RaiseCurrentCultureChanged();
    }
}
