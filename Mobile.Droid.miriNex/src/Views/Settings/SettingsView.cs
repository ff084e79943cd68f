using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>Settings: its tabs (assets, general, alerts, quick trade) over their pages.</summary>
    public class SettingsView : BaseFullScreenTabbedFragment<SettingsViewModel>
    {
    }
}
