/*
 * A bindable notification with an emptiness flag, a state with a change event, and a close
 * command. Remove takes out one popup notification that it holds.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface INotificationViewModel : INotifyPropertyChanged
    {
        bool IsEmpty { get; }

        PopupNotificationState State { get; }

        IMobileCommand CloseCommand { get; }

        event System.Action StateChanged;

        void Remove(IPopupNotification notification);
    }
}
