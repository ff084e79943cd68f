/*
 * Configures the shared tab base as the "UI" tab, which lists the log service's UI events under
 * its own analytic screen id. Rows, the elapsed total and disposal all come from the base.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolUIEventsTabViewModel))]
    public class StartupPerformanceTestToolUIEventsTabViewModel : StartupPerformanceTestToolTabViewModelBase, IStartupPerformanceTestToolUIEventsTabViewModel
    {
        /// <summary>
        /// The UI events are read at construction, so the parent page awaits the log service's
        /// ReadyAsync before creating this tab.
        /// </summary>
        public StartupPerformanceTestToolUIEventsTabViewModel(
                IStartupPerformanceLogService startupPerformanceLogService,
                IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
                : base(
                        "UI",
                        "StartupPerformanceTestToolUIEventsTabViewModel",
                        startupPerformanceLogService.UIEvents,
                        performanceMeasureViewModelFactory)
        {
        }
    }
}
