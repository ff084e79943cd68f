/*
 * Full log tab: it shows one log string and, unlike the event tabs, no total seconds.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    public interface IStartupPerformanceTestToolFullLogTabViewModel : IStartupPerformanceTabViewModel
    {
        string FullLog { get; }
    }
}
