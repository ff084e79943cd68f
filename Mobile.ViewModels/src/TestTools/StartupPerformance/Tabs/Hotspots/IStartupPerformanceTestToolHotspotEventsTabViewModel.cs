/*
 * Hotspot events tab, adding nothing to the shared startup performance tab contract.
 */
namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    public interface IStartupPerformanceTestToolHotspotEventsTabViewModel : IStartupPerformanceTestToolTabViewModel
    {
    }
}
