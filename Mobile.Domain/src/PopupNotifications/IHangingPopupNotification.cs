/*
 * Popup notification that can also be closed explicitly.
 */
namespace Mobile.Domain.PopupNotifications
{
    public interface IHangingPopupNotification : IPopupNotification
    {
        void Close();
    }
}
