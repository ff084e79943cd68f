/*
 * Names the four settings tabs; General is zero and the default value.
 */
namespace Mobile.ViewModels.Settings.Tabs
{
    public enum SettingTabKind
    {
        General,
        Alerts,
        Assets,
        QuickTrade
    }
}
