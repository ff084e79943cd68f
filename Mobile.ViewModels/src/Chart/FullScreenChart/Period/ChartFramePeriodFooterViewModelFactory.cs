/*
 * Creates full-screen chart period footers. Each Create call pairs the services stored here with
 * the chart contexts it is given, and the resulting footer pushes a new period selector page when
 * clicked.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Exported to the container. Navigation services are injected once, and the per-chart contexts
    /// arrive through Create.
    /// </summary>
    [Export(default(InstanceKind), typeof(IChartFramePeriodFooterViewModelFactory))]
	public class ChartFramePeriodFooterViewModelFactory : IChartFramePeriodFooterViewModelFactory
    {
        /// <summary>
        /// Passed to each footer, which builds its own click command from it in its constructor.
        /// </summary>
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Each footer calls this on every click, so every click opens a separate selector
        /// instance.
        /// </summary>
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
            _periodSelectorTabbedViewModelFactory;

        /// <summary>
        /// All footers made by one factory share these three dependencies.
        /// </summary>
        public ChartFramePeriodFooterViewModelFactory(
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
                periodSelectorTabbedViewModelFactory)
        {
            _navigationCommandFactory = navigationCommandFactory;
            _navigationService = navigationService;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
        }

        /// <summary>
        /// Returns a new footer on every call. Nothing is cached, and the caller owns and disposes
        /// the result.
        /// </summary>
        public IChartFramePeriodFooterViewModel Create(
            IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // The footer creates its click command in its constructor, so disposing the returned
            // footer also disposes that command.
            return new ChartFramePeriodFooterViewModel(
                threadSafeChartContext,
                chartFramePeriodContext,
                chartJsonContext,
                _navigationCommandFactory,
                _navigationService,
                _periodSelectorTabbedViewModelFactory);
        }
    }
}
