/*
 * Android main page contract exposing the sub-view-models the page binds to: navigation progress,
 * action bar, drawer and screen orientation, plus the test-tool performance and memory monitors.
 */
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Main.ScreenOrientation;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.Drawer;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.ViewModels.Main
{
    public interface IDroidMainPageViewModel : IMainPageViewModel
    {
        INavigationProgressViewModel NavigationProgressViewModel { get; }
        IActionBarViewModel ActionBarViewModel { get; }
        IPerformanceMonitorViewModel PerformanceMonitorViewModel { get; }
        IMemoryMonitorViewModel MemoryMonitorViewModel { get; }
        IDrawerViewModel DrawerViewModel { get; }
        IScreenOrientationViewModel ScreenOrientationViewModel { get; }
    }
}
