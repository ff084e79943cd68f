namespace Mobile.ViewModels.Settings.Tabs
{
    public enum SettingTabKind
    {
        Assets,
        General,
        Alerts,
        QuickTrade
    }
}
