/*
 * Builds the view model for chart sheets, the panels that open over a full-screen chart. The
 * factory is exported as a singleton and receives 18 sub-factories and services once, through its
 * constructor. Each call to Create combines the per-chart contexts given by the caller with those
 * shared dependencies and returns a new ChartSheetViewModel. Every sheet view model built by this
 * instance therefore shares the same sub-factories, while the chart, indicator, drawing,
 * frame-period, JSON and symbol contexts belong to each chart.
 */
using System.Runtime.CompilerServices;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// A single container-managed instance serves every chart, so it must hold no per-chart state;
    /// all per-chart data arrives as arguments to Create.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof (IChartSheetViewModelFactory))]
    public class ChartSheetViewModelFactory : IChartSheetViewModelFactory
    {
        /// <summary>
        /// Stored only so Create can hand it on to ChartSheetViewModel; this class never calls it.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        /// <summary>
        /// Sheet factories for the trade, TradingCentral target and BBSP target sheets; there are
        /// two BBSP fields because the generic factory is closed over the neutral and the
        /// long/short content view model types.
        /// </summary>
        private readonly IChartSymbolTradeSheetViewModelFactory _symbolTradeSheetViewModelFactory;
        private readonly ITradingCentralChartTargetSheetViewModelFactory _tradingCentralTargetSheetViewModelFactory;
        private readonly IBbspTargetChartSheetViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel> _bbspNeutralTargetSheetViewModelFactory;
        private readonly IBbspTargetChartSheetViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel> _bbspLongShortTargetSheetViewModelFactory;
        /// <summary>
        /// Factories for the plot-type, frame-period, chart-options and indicator sheets; the
        /// options sheet is built from the thread-safe chart context plus the chart JSON context.
        /// </summary>
        private readonly IChartPlotTypeSheetViewModelFactory _plotTypeSheetViewModelFactory;
        private readonly IChartFramePeriodSheetViewModelFactory _framePeriodSheetViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IChartJsonContext, IChartOptionsSheetViewModel> _optionsSheetViewModelFactory;
        private readonly IChartIndicatorSheetViewModelFactory _indicatorSheetViewModelFactory;
        /// <summary>
        /// Factories for the drawings list and for creating and editing price alerts; editing takes
        /// the chart context together with the symbol context.
        /// </summary>
        private readonly IChartDrawingsSheetViewModelFactory _drawingsSheetViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, ISymbolContext, IChartEditPriceAlertSheetViewModel> _editPriceAlertSheetViewModelFactory;
        private readonly IChartCreatePriceAlertSheetViewModelFactory _createPriceAlertSheetViewModelFactory;
        /// <summary>
        /// Factories for the sheets about a single drawing; the coordinates, levels and
        /// price/time-levels sheets are each built from the chart context and the main-thread
        /// drawing repository.
        /// </summary>
        private readonly IDrawingDetailsSheetViewModelFactory _drawingDetailsSheetViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IDrawingCoordinatesSheetViewModel> _drawingCoordinatesSheetViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IDrawingLevelsSheetViewModel> _drawingLevelsSheetViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IPriceTimeLevelsSheetViewModel> _priceTimeLevelsSheetViewModelFactory;
        /// <summary>
        /// Factories for the symbol selector sheet and for the close-screen service that
        /// ChartSheetViewModel receives.
        /// </summary>
        private readonly IFactory<IThreadSafeChartContext, ISymbolContext, IChartSymbolSelectorSheetViewModel> _symbolSelectorSheetViewModelFactory;
        private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;

        /// <summary>
        /// The container supplies every parameter; each one is stored unchanged for use in Create.
        /// </summary>
        public ChartSheetViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                          IChartSymbolTradeSheetViewModelFactory symbolTradeSheetViewModelFactory,
                                          ITradingCentralChartTargetSheetViewModelFactory tradingCentralTargetSheetViewModelFactory,
                                          IBbspTargetChartSheetViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel> bbspNeutralTargetSheetViewModelFactory,
                                          IBbspTargetChartSheetViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel> bbspLongShortTargetSheetViewModelFactory,
                                          IChartPlotTypeSheetViewModelFactory plotTypeSheetViewModelFactory,
                                          IChartFramePeriodSheetViewModelFactory framePeriodSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, IChartJsonContext, IChartOptionsSheetViewModel> optionsSheetViewModelFactory,
                                          IChartIndicatorSheetViewModelFactory indicatorSheetViewModelFactory, IChartDrawingsSheetViewModelFactory drawingsSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, ISymbolContext, IChartEditPriceAlertSheetViewModel> editPriceAlertSheetViewModelFactory,
                                          IChartCreatePriceAlertSheetViewModelFactory createPriceAlertSheetViewModelFactory,
                                          IDrawingDetailsSheetViewModelFactory drawingDetailsSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IDrawingCoordinatesSheetViewModel> drawingCoordinatesSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IDrawingLevelsSheetViewModel> drawingLevelsSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository, IPriceTimeLevelsSheetViewModel> priceTimeLevelsSheetViewModelFactory,
                                          IFactory<IThreadSafeChartContext, ISymbolContext, IChartSymbolSelectorSheetViewModel> symbolSelectorSheetViewModelFactory, ICloseScreenServiceFactory closeScreenServiceFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _symbolTradeSheetViewModelFactory = symbolTradeSheetViewModelFactory;
            _tradingCentralTargetSheetViewModelFactory = tradingCentralTargetSheetViewModelFactory;
            _bbspNeutralTargetSheetViewModelFactory = bbspNeutralTargetSheetViewModelFactory;
            _bbspLongShortTargetSheetViewModelFactory = bbspLongShortTargetSheetViewModelFactory;
            _plotTypeSheetViewModelFactory = plotTypeSheetViewModelFactory;
            _framePeriodSheetViewModelFactory = framePeriodSheetViewModelFactory;
            _optionsSheetViewModelFactory = optionsSheetViewModelFactory;
            _indicatorSheetViewModelFactory = indicatorSheetViewModelFactory;
            _drawingsSheetViewModelFactory = drawingsSheetViewModelFactory;
            _editPriceAlertSheetViewModelFactory = editPriceAlertSheetViewModelFactory;
            _createPriceAlertSheetViewModelFactory = createPriceAlertSheetViewModelFactory;
            _drawingDetailsSheetViewModelFactory = drawingDetailsSheetViewModelFactory;
            _drawingCoordinatesSheetViewModelFactory = drawingCoordinatesSheetViewModelFactory;
            _drawingLevelsSheetViewModelFactory = drawingLevelsSheetViewModelFactory;
            _priceTimeLevelsSheetViewModelFactory = priceTimeLevelsSheetViewModelFactory;
            _symbolSelectorSheetViewModelFactory = symbolSelectorSheetViewModelFactory;
            _closeScreenServiceFactory = closeScreenServiceFactory;
        }

        /// <summary>
        /// The screen passed as navigatableViewModelToClose and the six contexts describe a single
        /// chart, so call this once for each chart screen.
        /// </summary>
        public IChartSheetViewModel Create(INavigatableViewModel navigatableViewModelToClose,
            IThreadSafeChartContext threadSafeChartContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext)
        {
            // ChartSheetViewModel takes its arguments in a different order from this method: the
            // indicator service and drawing repository come before the chart context. Because some
            // parameters share types, check the order against its constructor when either
            // signature changes.
            return new ChartSheetViewModel(navigatableViewModelToClose, mainThreadIndicatorService, mainThreadDrawingRepository,
                threadSafeChartContext, chartFramePeriodContext, chartJsonContext, symbolContext,
                _mobileRelayCommandFactory, _symbolTradeSheetViewModelFactory,
                _tradingCentralTargetSheetViewModelFactory, _bbspNeutralTargetSheetViewModelFactory,
                _bbspLongShortTargetSheetViewModelFactory, _plotTypeSheetViewModelFactory, _framePeriodSheetViewModelFactory,
                _optionsSheetViewModelFactory, _indicatorSheetViewModelFactory, _drawingsSheetViewModelFactory, _editPriceAlertSheetViewModelFactory,
                _createPriceAlertSheetViewModelFactory, _drawingDetailsSheetViewModelFactory, _drawingCoordinatesSheetViewModelFactory, _drawingLevelsSheetViewModelFactory,
                _priceTimeLevelsSheetViewModelFactory, _symbolSelectorSheetViewModelFactory, _closeScreenServiceFactory);
        }
    }
}
