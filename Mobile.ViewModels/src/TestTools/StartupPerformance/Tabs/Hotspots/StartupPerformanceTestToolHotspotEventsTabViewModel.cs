/*
 * Configures the shared tab base as the "Hotspots" tab, which lists the log service's hotspot
 * measures under its own analytic screen id. Rows, the elapsed total and disposal all come from
 * the base.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolHotspotEventsTabViewModel))]
    public class StartupPerformanceTestToolHotspotEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolHotspotEventsTabViewModel
    {
        /// <summary>
        /// The hotspots are read at construction, so the parent page awaits the log service's
        /// ReadyAsync before creating this tab.
        /// </summary>
        public StartupPerformanceTestToolHotspotEventsTabViewModel(
                IStartupPerformanceLogService startupPerformanceLogService,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
                : base(
                        "Hotspots",
                        "StartupPerformanceTestToolHotspotEventsTabViewModel",
                        startupPerformanceLogService.Hotspots,
                        performanceMeasureViewModelFactory)
        {
        }
    }
}
