/*
 * Main page composed of one child view model for each region: balance line, fluid onboarding
 * ribbon, full-screen progress, menu, notification panel, bottom menu, tutorial and action button.
 * Each child is exposed as a read-only property for binding, alongside property-change
 * notification.
 */
namespace Mobile.ViewModels.Apps
{
    using System.ComponentModel;
    using Base;

    public interface IMainPageViewModel : IViewModel, INotifyPropertyChanged
    {
        Controls.BalanceLine.IBalanceLineViewModel BalanceLineViewModel { get; }
        FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
        Controls.Progress.IFullScreenProgressViewModel FullScreenProgressViewModel { get; }
        Menu.IMenuViewModel MenuViewModel { get; }
        Notifications.INotificationPanelViewModel NotificationPanelViewModel { get; }
        BottomMenu.IBottomMenuViewModel BottomMenuViewModel { get; }
        Tutorial.ITutorialViewModel TutorialViewModel { get; }
        Controls.ActionButton.IActionButtonViewModel ActionButtonViewModel { get; }
    }
}
