/*
 * Configures the shared tab base as the "Container" tab, which lists the log service's container
 * events under its own analytic screen id. Rows, the elapsed total and disposal all come from the
 * base.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolContainerEventsTabViewModel))]
    public class StartupPerformanceTestToolContainerEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolContainerEventsTabViewModel
    {
        /// <summary>
        /// The container events are read at construction, so the parent page awaits the log
        /// service's ReadyAsync before creating this tab.
        /// </summary>
        public StartupPerformanceTestToolContainerEventsTabViewModel(
                IStartupPerformanceLogService startupPerformanceLogService,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
                : base(
                        "Container",
                        "StartupPerformanceTestToolContainerEventsTabViewModel",
                        startupPerformanceLogService.ContainerEvents,
                        performanceMeasureViewModelFactory)
        {
        }
    }
}
