/*
 * Critical events tab, adding nothing to the shared startup performance tab contract.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
    public interface IStartupPerformanceTestToolCriticalEventsTabViewModel : IStartupPerformanceTestToolTabViewModel
    {
    }
}
