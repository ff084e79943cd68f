/*
 * Exposes the caption and description text of a triggered equity stop-loss notification.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications
{
    public interface IEquityStopLossTriggeredNotification
    {
        string Caption { get; }
        string Description { get; }
    }
}
