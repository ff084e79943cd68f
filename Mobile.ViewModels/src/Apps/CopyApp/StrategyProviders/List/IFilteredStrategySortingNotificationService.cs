/*
 * Shows a notification about the sorting of filtered strategies; callers get nothing back.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IFilteredStrategySortingNotificationService
    {
        void ShowNotification();
    }
}
