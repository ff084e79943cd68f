/*
 * Gathers every bottom sheet of the full-screen chart. The constructor builds one child view model
 * per sheet from its factory and hands each the shared chart, frame-period, JSON, symbol and
 * drawing contexts it needs. Which sheet is open is not stored here but in the chart context's
 * SelectedSheetContext. SelectedSheet mirrors that context's main-thread value through a
 * calculated field that is refreshed on each main-thread change, and HideCommand clears it.
 * Callers construct, then call Initialize with the screen parameters, and finally Dispose, which
 * unsubscribes from the context and disposes HideCommand and all child sheets.
 */
using Core.Binding.Core;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Owns its sixteen child sheet view models: it creates every one of them in the constructor
    /// and disposes every one of them in Dispose.
    /// </summary>
    public sealed class ChartSheetViewModel : ViewModel, IChartSheetViewModel
    {
        /// <summary>
        /// Shared selection state taken from the chart context; this class writes it only from
        /// HideCommand and otherwise only reads it.
        /// </summary>
        private readonly IThreadSafeContext<ChartSheetKind?> _selectedSheetContext;
        /// <summary>
        /// Cached selection that SelectedSheet returns, brought up to date through Refresh in
        /// OnSelectedSheetContextValueChanged.
        /// </summary>
        private readonly ICalculatedField<ChartSheetKind?> _selectedSheetField;

        /// <summary>
        /// Every sheet is created eagerly here, whether or not it is ever shown, so all of them
        /// live exactly as long as this view model.
        /// </summary>
        public ChartSheetViewModel(INavigatableViewModel navigatableViewModelToClose,
                                   IMainThreadIndicatorService mainThreadIndicatorService,
                                   IMainThreadDrawingRepository mainThreadDrawingRepository,
                                   IThreadSafeChartContext threadSafeChartContext,
                                   IChartFramePeriodContext chartFramePeriodContext,
                                   IChartJsonContext chartJsonContext,
                                   ISymbolContext symbolContext,
                                   IMobileRelayCommandFactory mobileRelayCommandFactory,
                                   IChartSymbolTradeSheetViewModelFactory symbolTradeSheetViewModelFactory,
                                   ITradingCentralChartTargetSheetViewModelFactory tradingCentralTargetSheetViewModelFactory,
                                   IBbspTargetChartSheetViewModelFactory<IBbspNeutralTargetChartSheetContentViewModel>
                                       bbspNeutralTargetSheetViewModelFactory,
                                   IBbspTargetChartSheetViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel>
                                       bbspLongShortTargetSheetViewModelFactory,
                                   IChartPlotTypeSheetViewModelFactory plotTypeSheetViewModelFactory,
                                   IChartFramePeriodSheetViewModelFactory framePeriodSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, IChartJsonContext, IChartOptionsSheetViewModel>
                                       optionsSheetViewModelFactory,
                                   IChartIndicatorSheetViewModelFactory indicatorSheetViewModelFactory,
                                   IChartDrawingsSheetViewModelFactory drawingsSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, ISymbolContext, IChartEditPriceAlertSheetViewModel>
                                       editPriceAlertSheetViewModelFactory,
                                   IChartCreatePriceAlertSheetViewModelFactory createPriceAlertSheetViewModelFactory,
                                   IDrawingDetailsSheetViewModelFactory drawingDetailsSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository,
                                       IDrawingCoordinatesSheetViewModel> drawingCoordinatesSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository,
                                       IDrawingLevelsSheetViewModel> drawingLevelsSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, IMainThreadDrawingRepository,
                                       IPriceTimeLevelsSheetViewModel> priceTimeLevelsSheetViewModelFactory,
                                   IFactory<IThreadSafeChartContext, ISymbolContext,
                                   IChartSymbolSelectorSheetViewModel> symbolSelectorSheetViewModelFactory,
                                   ICloseScreenServiceFactory closeScreenServiceFactory)
        {
            // Assigned first because both the calculated field and HideCommand close over this
            // field.
            _selectedSheetContext = threadSafeChartContext.SelectedSheetContext;
            // One close-screen service is created and tied to the screen to close before it is
            // handed out. The symbol-trade, Trading Central and both Bbsp target sheets share it,
            // so they all act on the same screen.
            ICloseScreenService closeScreenService = closeScreenServiceFactory.Create();
            closeScreenService.Initialize(navigatableViewModelToClose);

            // The getter reads the context's main-thread value. The last argument seeds the field
            // with the current value, so SelectedSheet is already correct before any change event
            // arrives.
            _selectedSheetField = CalculatedFields.CreateCalculatedField(this,
                nameof(SelectedSheet),
                () => _selectedSheetContext.MainThreadValue,
                _selectedSheetContext.MainThreadValue);

            FramePeriodSheetViewModel = framePeriodSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                chartFramePeriodContext,
                                                                                chartJsonContext);
            PlotTypeSheetViewModel = plotTypeSheetViewModelFactory.Create(threadSafeChartContext,
                                                                          chartFramePeriodContext,
                                                                          symbolContext);
            SymbolTradeSheetViewModel = symbolTradeSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                closeScreenService,
                                                                                symbolContext);
            OptionsSheetViewModel = optionsSheetViewModelFactory.Create(threadSafeChartContext, chartJsonContext);
            // The indicator sheet is the only child that receives the main-thread indicator
            // service.
            IndicatorSheetViewModel = indicatorSheetViewModelFactory.Create(mainThreadIndicatorService,
                                                                            threadSafeChartContext,
                                                                            chartFramePeriodContext,
                                                                            chartJsonContext,
                                                                            symbolContext);
            TradingCentralTargetSheetViewModel =
                tradingCentralTargetSheetViewModelFactory.Create(threadSafeChartContext,
                                                                 closeScreenService,
                                                                 symbolContext);
            // The drawings, create-alert and four drawing-detail sheets all receive the same
            // mainThreadDrawingRepository instance; the edit-alert sheet is not given it.
            DrawingsSheetViewModel = drawingsSheetViewModelFactory.Create(threadSafeChartContext,
                                                                          mainThreadDrawingRepository,
                                                                          chartFramePeriodContext,
                                                                          symbolContext);
            EditPriceAlertSheetViewModel = editPriceAlertSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                      symbolContext);
            CreatePriceAlertSheetViewModel = createPriceAlertSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                          symbolContext,
                                                                                          mainThreadDrawingRepository);
            DrawingDetailsSheetViewModel =
                drawingDetailsSheetViewModelFactory.Create(threadSafeChartContext,
                                                           mainThreadDrawingRepository,
                                                           chartFramePeriodContext,
                                                           chartJsonContext);
            DrawingCoordinatesSheetViewModel = drawingCoordinatesSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                              mainThreadDrawingRepository);
            DrawingLevelsSheetViewModel = drawingLevelsSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                    mainThreadDrawingRepository);
            PriceTimeLevelsSheetViewModel = priceTimeLevelsSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                        mainThreadDrawingRepository);
            // Unlike the other factories, the two Bbsp factories are told explicitly which sheet
            // kind each instance stands for, and they also receive the shared close-screen
            // service.
            BbspNeutralTargetSheetViewModel = bbspNeutralTargetSheetViewModelFactory.Create(
                ChartSheetKind.BbspNeutralTargetActionSheet,
                threadSafeChartContext,
                symbolContext,
                closeScreenService);
            BbspLongShortTargetSheetViewModel = bbspLongShortTargetSheetViewModelFactory.Create(
                ChartSheetKind.BbspLongShortTargetActionSheet,
                threadSafeChartContext,
                symbolContext,
                closeScreenService);
            SymbolSelectorSheetViewModel = symbolSelectorSheetViewModelFactory.Create(threadSafeChartContext,
                                                                                      symbolContext);

            // Hiding clears the shared selection to null rather than touching SelectedSheet
            // directly. The property catches up when ChangedInMainThread fires and the handler
            // refreshes the field.
            HideCommand = mobileRelayCommandFactory.Create(
                () => { _selectedSheetContext.SetValue(null); }, null, true);

            // Subscribed last, after _selectedSheetField is assigned, so the handler never runs
            // against an unassigned field; the matching unsubscribe is the first step of Dispose.
            _selectedSheetContext.ChangedInMainThread += OnSelectedSheetContextValueChanged;
        }

        public IMobileCommand HideCommand { get; }

        /// <summary>
        /// Called after construction. Only six children are initialized here: the options sheet
        /// receives ShowPositionsAndOrdersOptions from the screen parameters, while the indicator
        /// sheet and the drawing-details, coordinates, levels and price-time-levels sheets take no
        /// arguments.
        /// </summary>
        public void Initialize(FullScreenChartViewModelParameters parameters)
        {
            OptionsSheetViewModel.Initialize(parameters.ShowPositionsAndOrdersOptions);
            IndicatorSheetViewModel.Initialize();
            DrawingDetailsSheetViewModel.Initialize();
            DrawingCoordinatesSheetViewModel.Initialize();
            DrawingLevelsSheetViewModel.Initialize();
            PriceTimeLevelsSheetViewModel.Initialize();
        }

        /// <summary>
        /// The sheet properties are get-only and set once in the constructor, so views can bind to
        /// them for the whole lifetime of this view model.
        /// </summary>
        public ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel { get; }
        public IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>
            BbspNeutralTargetSheetViewModel { get; }
        public IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>
            BbspLongShortTargetSheetViewModel { get; }
        public IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; }
        public IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; }
        public IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; }
        public IChartOptionsSheetViewModel OptionsSheetViewModel { get; }
        public IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; }
        public IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; }
        public IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel { get; }
        public IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel { get; }
        public IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel { get; }
        public IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel { get; }
        public IDrawingLevelsSheetViewModel DrawingLevelsSheetViewModel { get; }
        public IPriceTimeLevelsSheetViewModel PriceTimeLevelsSheetViewModel { get; }
        public IChartSymbolSelectorSheetViewModel SymbolSelectorSheetViewModel { get; }

        /// <summary>
        /// Null means no sheet is open, which is the state HideCommand produces.
        /// </summary>
        public ChartSheetKind? SelectedSheet => _selectedSheetField.Value;

        /// <summary>
        /// Runs on the main thread because it is attached to ChangedInMainThread, so the refresh
        /// picks up MainThreadValue on the thread that value belongs to.
        /// </summary>
        private void OnSelectedSheetContextValueChanged()
        {
            _selectedSheetField.Refresh();
        }

        /// <summary>
        /// Unsubscribes first so that no selection change reaches the field while the children are
        /// torn down. HideCommand is typed as IMobileCommand, so it is cast to IDisposable to
        /// release it; then each of the sixteen child sheets is disposed once.
        /// </summary>
        public void Dispose()
        {
            _selectedSheetContext.ChangedInMainThread -= OnSelectedSheetContextValueChanged;

            ((IDisposable)HideCommand).Dispose();
            FramePeriodSheetViewModel.Dispose();
            TradingCentralTargetSheetViewModel.Dispose();
            SymbolTradeSheetViewModel.Dispose();
            PlotTypeSheetViewModel.Dispose();
            OptionsSheetViewModel.Dispose();
            IndicatorSheetViewModel.Dispose();
            DrawingsSheetViewModel.Dispose();
            EditPriceAlertSheetViewModel.Dispose();
            CreatePriceAlertSheetViewModel.Dispose();
            BbspNeutralTargetSheetViewModel.Dispose();
            BbspLongShortTargetSheetViewModel.Dispose();
            DrawingDetailsSheetViewModel.Dispose();
            DrawingCoordinatesSheetViewModel.Dispose();
            DrawingLevelsSheetViewModel.Dispose();
            PriceTimeLevelsSheetViewModel.Dispose();
            SymbolSelectorSheetViewModel.Dispose();
        }
    }
}
