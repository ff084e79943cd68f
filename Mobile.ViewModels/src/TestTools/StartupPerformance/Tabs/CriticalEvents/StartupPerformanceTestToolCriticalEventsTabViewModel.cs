/*
 * Configures the shared tab base as the "Critical" tab, which lists the log service's critical
 * events under its own analytic screen id. Rows, the elapsed total and disposal all come from the
 * base.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolCriticalEventsTabViewModel))]
    public class StartupPerformanceTestToolCriticalEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolCriticalEventsTabViewModel
    {
        /// <summary>
        /// The critical events are read here at construction, so the log service must be ready
        /// first; the parent page awaits ReadyAsync before calling this factory.
        /// </summary>
        public StartupPerformanceTestToolCriticalEventsTabViewModel(
                IStartupPerformanceLogService startupPerformanceLogService,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
                : base(
                        "Critical",
                        "StartupPerformanceTestToolCriticalEventsTabViewModel",
                        startupPerformanceLogService.CriticalEvents,
                        performanceMeasureViewModelFactory)
        {
        }
    }
}
