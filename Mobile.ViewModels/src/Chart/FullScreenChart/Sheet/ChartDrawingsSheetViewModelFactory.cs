/*
 * Container-exported factory for drawings sheet view models. The application-wide services are
 * injected once: both command factories, analytics and the dialog service. Create combines them
 * with the chart, repository, period and symbol contexts supplied per call. Each call returns a
 * new ChartDrawingsSheetViewModel, and the factory keeps no reference to it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(default(InstanceKind), typeof(IChartDrawingsSheetViewModelFactory))]
	public class ChartDrawingsSheetViewModelFactory : IChartDrawingsSheetViewModelFactory
    {
        /// <summary>
        /// These four services are shared by every sheet this factory creates. The per-chart
        /// contexts arrive through Create instead.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IAnalyticService _analyticService;
        private readonly IDialogService _dialogService;

        public ChartDrawingsSheetViewModelFactory(
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IAnalyticService analyticService,
            IDialogService dialogService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
            _analyticService = analyticService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// The arguments are passed on in the constructor's order, not this method's: the drawing
        /// repository goes after the two command factories, and the period and symbol contexts
        /// follow it.
        /// </summary>
        public IChartDrawingsSheetViewModel Create(
            IThreadSafeChartContext threadSafeChartContext,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            ISymbolContext symbolContext)
        {
            return new ChartDrawingsSheetViewModel(
                threadSafeChartContext,
                _mobileRelayCommandFactory,
                _asyncMobileRelayCommandFactory,
                mainThreadDrawingRepository,
                chartFramePeriodContext,
                symbolContext,
                _analyticService,
                _dialogService);
        }
    }
}
