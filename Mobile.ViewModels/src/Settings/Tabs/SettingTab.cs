/*
 * Pairs a settings tab kind with its tab view model, both fixed at construction.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Settings.Tabs
{
    public class SettingTab
    {
        public SettingTab(SettingTabKind tabKind, ITabViewModel viewModel)
        {
            TabKind = tabKind;
            ViewModel = viewModel;
        }

        public SettingTabKind TabKind { get; }

        public ITabViewModel ViewModel { get; }
    }
}
