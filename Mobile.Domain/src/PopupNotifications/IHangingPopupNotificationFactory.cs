/*
 * Creates closable popup notifications of success, error or information kind, each from a caption
 * and a description.
 */
namespace Mobile.Domain.PopupNotifications
{
    public interface IHangingPopupNotificationFactory
    {
        IHangingPopupNotification CreateSuccess(string caption, string description);

        IHangingPopupNotification CreateError(string caption, string description);

        IHangingPopupNotification CreateInformation(string caption, string description);
    }
}
