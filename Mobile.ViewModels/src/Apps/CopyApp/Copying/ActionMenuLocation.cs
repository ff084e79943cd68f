/*
 * Identifies which screen an action menu is on; passed to SwitchScreenIfNeeded.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public enum ActionMenuLocation
    {
        CopyingTab,
        FollowerDetailsScreen,
        StrategyProviderDetails
    }
}
