/*
 * Footer view model that opens the chart period selector when tapped. The constructor keeps the
 * chart, period and JSON contexts together with the navigation service and a selector factory, and
 * wraps OnNavigationCommandClick in ClickCommand. Each click builds a new selector from the period
 * and JSON contexts, starts its initialization, pushes it onto navigation and then clears the
 * shared selected sheet. Dispose releases ClickCommand.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Services.Navigation;
using Core.Container;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartFramePeriodFooterViewModel : ViewModel, IChartFramePeriodFooterViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartFramePeriodFooterViewModel));

        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Builds the period selector from the period and JSON contexts; OnNavigationCommandClick
        /// calls it once per click.
        /// </summary>
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
            _periodSelectorTabbedViewModelFactory;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        private bool _isDisposed;

        public ChartFramePeriodFooterViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
                periodSelectorTabbedViewModelFactory)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;

            // The command is built once for the lifetime of the view model, and Dispose releases
            // it.
            ClickCommand = navigationCommandFactory.Create(
                OnNavigationCommandClick);
        }

        public INavigationCommand ClickCommand { get; }


        private void OnNavigationCommandClick()
        {
            // Each click gets a fresh selector built from the same two contexts, so no selector
            // state carries over between opens.
            var periodSelectorTabbedViewModel = _periodSelectorTabbedViewModelFactory.Create(
                _chartFramePeriodContext,
                _chartJsonContext);

            periodSelectorTabbedViewModel.InitializeAsync(new());
            _navigationService.Push(periodSelectorTabbedViewModel);
            // The shared selected sheet is cleared only after the selector has been pushed.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
        }



        public void Dispose()
        {
            // A repeated call is only logged; execution continues, so the flag is set again and
            // ClickCommand.Dispose runs a second time.
            if (_isDisposed)
            {
                _logger.DevError("double dispose is prohibited for this item");
            }

            _isDisposed = true;

            ClickCommand.Dispose();
        }
    }
}
