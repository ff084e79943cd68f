/*
 * Configures the shared tab base as the "Bootstrap" tab, which lists the log service's
 * bootstrapper events under its own analytic screen id. Row building, the elapsed total and
 * disposal all come from the base.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolBootstrapEventsTabViewModel))]
    public class StartupPerformanceTestToolBootstrapEventsTabViewModel
            : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolBootstrapEventsTabViewModel
    {
        /// <summary>
        /// The bootstrapper events are read here at construction, so the log service must already
        /// be ready. The parent page awaits ReadyAsync before calling this tab's factory.
        /// </summary>
        public StartupPerformanceTestToolBootstrapEventsTabViewModel(
                IStartupPerformanceLogService startupPerformanceLogService,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
                : base(
                        "Bootstrap",
                        "StartupPerformanceTestToolBootstrapEventsTabViewModel",
                        startupPerformanceLogService.BootstrapperEvents,
                        performanceMeasureViewModelFactory)
        {
        }
    }
}
