/*
 * A bindable, disposable panel that holds notification view models in a UI-thread collection. It
 * has a visibility flag and one overall popup state.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationPanelViewModel : INotifyPropertyChanged, IDisposable
    {
        UIThreadCollection<INotificationViewModel> Notifications { get; }

        bool IsVisible { get; }

        PopupNotificationState State { get; }
    }
}
