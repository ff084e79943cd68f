/*
 * Builds drawing tools panel view models by combining services stored once when the factory is
 * constructed with chart-specific objects passed to each Create call. Create passes the chart
 * context, drawing repository, frame period, chart JSON and symbol contexts straight through,
 * alongside the stored services. The factory keeps no reference to what it returns, so disposing
 * each view model, and with it detaching its event handlers, is left to the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Registers this class with the container as the IChartDrawingToolsPanelViewModelFactory
    /// implementation, using InstanceKind.PerCall.
    /// </summary>
    [Export(InstanceKind.PerCall, typeof(IChartDrawingToolsPanelViewModelFactory))]
    public class ChartDrawingToolsPanelViewModelFactory : IChartDrawingToolsPanelViewModelFactory
    {
        /// <summary>
        /// Services shared by every view model this factory creates; the constructor stores them
        /// unchanged and nothing reassigns them.
        /// </summary>
        private readonly INavigationService _navigationService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly IDialogService _dialogService;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;
        private readonly IFactory<IChartPriceAlertsViewModel> _chartPriceAlertsViewModelFactory;
        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;

        public ChartDrawingToolsPanelViewModelFactory(INavigationService navigationService,
                                                      INavigationCommandFactory navigationCommandFactory,
                                                      IDialogService dialogService,
                                                      ICurrentTraderAccountProvider currentTraderAccountProvider, 
                                                      ISharingStatusDetectionService sharingStatusDetectionService, 
                                                      IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory, 
                                                      IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory)
        {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _dialogService = dialogService;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            _chartPriceAlertsViewModelFactory = chartPriceAlertsViewModelFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
        }

        /// <summary>
        /// Every parameter of the view model constructor has a distinct interface type, so an
        /// argument passed out of order fails to compile instead of silently swapping two
        /// dependencies.
        /// </summary>
        public IChartDrawingToolsPanelViewModel Create(IThreadSafeChartContext threadSafeChartContext,
                                                       IMainThreadDrawingRepository mainThreadDrawingRepository,
                                                       IChartFramePeriodContext chartFramePeriodContext,
                                                       IChartJsonContext chartJsonContext,
                                                       ISymbolContext symbolContext)
        {
            // Each call returns a new instance, which subscribes to the passed contexts and to the
            // account provider in its own constructor; those handlers stay attached until that
            // instance's Dispose runs.
            return new ChartDrawingToolsPanelViewModel(threadSafeChartContext,
                                                       mainThreadDrawingRepository,
                                                       chartFramePeriodContext,
                                                       chartJsonContext,
                                                       symbolContext,
                                                       _navigationService,
                                                       _navigationCommandFactory,
                                                       _dialogService,
                                                       _currentTraderAccountProvider, 
                                                       _sharingStatusDetectionService, 
                                                       _chartPriceAlertsViewModelFactory, 
                                                       _drawingCollectionViewModelFactory);
        }
    }
}
