/*
 * The five copying states a follower view model reports through CopyingStatus.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public enum CopyingStatus
    {
        ActiveEquityStopLoss,
        Started,
        Stopping,
        Stopped,
        Error
    }
}
