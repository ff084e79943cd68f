/*
 * Backs the main tools panel of the full-screen chart. It has fourteen tap commands, a short tap
 * and a long tap for each of seven tools. Each command either toggles a bottom sheet kept in the
 * shared selected-sheet context, or closes that sheet and pushes a separate screen built by an
 * injected factory. Every command first runs the chart tutorial check and stops if the tutorial
 * was shown. Three calculated fields expose the frame period, plot type and selected sheet for
 * binding. They are refreshed by main-thread change handlers that the constructor subscribes and
 * Dispose removes.
 */
using System;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel {
    /// <summary>
    /// One instance serves one chart. The contexts passed in are per-chart, while the services and
    /// factories come from ChartMainToolsPanelViewModelFactory.
    /// </summary>
    public sealed class ChartMainToolsPanelViewModel : ViewModel, IChartMainToolsPanelViewModel {
        private readonly IAnalyticService _analyticService;
        private readonly IChartDrawingsSetUpSwitcherDialogService _chartDrawingsSetUpSwitcherDialogService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly ICalculatedField<ChartFramePeriod> _chartFramePeriodField;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IFactory<IChartJsonContext, IChartOptionsPageViewModel> _chartOptionsPageViewModelFactory;
        private readonly ICalculatedField<ChartPlotType> _chartPlotTypeField;
        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IIndicatorCollectionViewModelFactory _indicatorCollectionViewModelFactory;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
            _periodSelectorTabbedViewModelFactory;

        /// <summary>
        /// Created once per instance, and its public token is handed to every tutorial check.
        /// Dispose cancels it, so a tutorial check still pending can end with
        /// OperationCanceledException, which CreateCommand swallows.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ICalculatedField<ChartSheetKind?> _selectedSheetField;
        private readonly IShowChartTutorialService _showChartTutorialService;
        private readonly ISymbolContext _symbolContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        /// <summary>
        /// False until Initialize copies it from the screen parameters. Only NavigateToSettings
        /// reads it, to decide what the options list offers.
        /// </summary>
        private bool _showPositionsAndOrdersOptions;

        public ChartMainToolsPanelViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IShowChartTutorialService showChartTutorialService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAnalyticService analyticService,
            IChartDrawingsSetUpSwitcherDialogService chartDrawingsSetUpSwitcherDialogService,
            IIndicatorCollectionViewModelFactory indicatorCollectionViewModelFactory,
            IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
                periodSelectorTabbedViewModelFactory,
            IFactory<IChartJsonContext, IChartOptionsPageViewModel> chartOptionsPageViewModelFactory) {
            _navigationService = navigationService;
            _threadSafeChartContext = threadSafeChartContext;
            _chartJsonContext = chartJsonContext;
            _symbolContext = symbolContext;
            _navigationCommandFactory = navigationCommandFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _showChartTutorialService = showChartTutorialService;
            _analyticService = analyticService;
            _chartDrawingsSetUpSwitcherDialogService = chartDrawingsSetUpSwitcherDialogService;
            _indicatorCollectionViewModelFactory = indicatorCollectionViewModelFactory;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
            _chartOptionsPageViewModelFactory = chartOptionsPageViewModelFactory;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Five tools toggle a sheet on short tap and open a full screen on long tap. Plot type
            // and crosshair bind the same action to both taps. The frame period short tap can also
            // navigate when there are no favourite periods.
            ChartFramePeriodShortTapCommand = CreateCommand(ToggleChartFramePeriodSheet);
            ChartFramePeriodLongTapCommand = CreateCommand(NavigateTabbedChartFramePeriodSelector);
            PlotTypeShortTapCommand = CreateCommand(ToggleChartPlotTypeSheet);
            PlotTypeLongTapCommand = CreateCommand(ToggleChartPlotTypeSheet);
            IndicatorShortTapCommand = CreateCommand(ToggleIndicatorsSheet);
            IndicatorLongTapCommand = CreateCommand(NavigateToIndicatorSettings);
            OrderShortTapCommand = CreateCommand(ToggleOrderSheet);
            OrderLongTapCommand = CreateCommand(NavigateToOrderScreenByLongTap);
            DrawingShortTapCommand = CreateCommand(ToggleDrawingsSheet);
            DrawingLongTapCommand = CreateCommand(NavigateToDrawingsSettings);
            CrosshairShortTapCommand = CreateCommand(TurnOnCrosshairToolsPanel);
            CrosshairLongTapCommand = CreateCommand(TurnOnCrosshairToolsPanel);
            SettingsShortTapCommand = CreateCommand(ToggleOptionsSheet);
            SettingsLongTapCommand = CreateCommand(NavigateToSettings);

            // Each field is given the name of the property it backs. The handlers below call
            // Refresh when the matching context reports a change on the main thread.
            _chartFramePeriodField = CalculatedFields.CreateCalculatedField<ChartFramePeriod>(
                this,
                nameof(ChartFramePeriod),
                () => _chartFramePeriodContext.ChartFramePeriod);

            _chartPlotTypeField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(ChartPlotType),
                () => _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            _selectedSheetField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(SelectedSheet),
                () => _threadSafeChartContext.SelectedSheetContext.MainThreadValue);

            // Every subscription here has a matching removal in Dispose. Without it, the context's
            // event would keep this view model reachable after the panel is gone.
            _chartFramePeriodContext.UpdatedInMainThread +=
                OnChartFramePeriodContextUpdated;

            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread +=
                OnSelectedSheetContextChanged;

            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread +=
                OnChartPlotTypeContextChanged;
        }

        /// <summary>
        /// Copies only the positions-and-orders flag. Call it before the settings long tap can run,
        /// or the options page is built with the default false.
        /// </summary>
        public void Initialize(
            FullScreenChartViewModelParameters fullScreenChartViewModelParameters) {
            _showPositionsAndOrdersOptions = fullScreenChartViewModelParameters.ShowPositionsAndOrdersOptions;
        }

        public ChartFramePeriod ChartFramePeriod => _chartFramePeriodContext.ChartFramePeriod;
        /// <summary>
        /// Null means no sheet is open, which is the value every navigate method and every second
        /// toggle tap writes.
        /// </summary>
        public ChartSheetKind? SelectedSheet => _selectedSheetField.Value;
        public ChartPlotType ChartPlotType => _chartPlotTypeField.Value;

        public IMobileCommand ChartFramePeriodShortTapCommand { get; }
        public IMobileCommand ChartFramePeriodLongTapCommand { get; }
        public IMobileCommand PlotTypeShortTapCommand { get; }
        public IMobileCommand PlotTypeLongTapCommand { get; }
        public IMobileCommand IndicatorShortTapCommand { get; }
        public IMobileCommand IndicatorLongTapCommand { get; }
        public IMobileCommand OrderShortTapCommand { get; }
        public IMobileCommand OrderLongTapCommand { get; }
        public IMobileCommand DrawingShortTapCommand { get; }
        public IMobileCommand DrawingLongTapCommand { get; }
        public IMobileCommand CrosshairShortTapCommand { get; }
        public IMobileCommand CrosshairLongTapCommand { get; }
        public IMobileCommand SettingsShortTapCommand { get; }
        public IMobileCommand SettingsLongTapCommand { get; }

        /// <summary>
        /// Wraps a synchronous action in an async navigation command. If ShowTutorialIfNeeded
        /// returns true, the tutorial was shown and the action is skipped, so the same tap does not
        /// also open a sheet or screen. Only OperationCanceledException is caught; other exceptions
        /// leave this lambda.
        /// </summary>
        private INavigationCommand CreateCommand(Action action) {
            return _navigationCommandFactory.Create(
                async () => {
                    try {
                        if (await _showChartTutorialService.ShowTutorialIfNeeded(
                            _privateCancellationToken.PublicToken)) {
                            return;
                        }

                        action.Invoke();
                    }
                    catch (OperationCanceledException) {
                        // Ignore
                    }
                });
        }

        private void OnChartPlotTypeContextChanged() {
            _chartPlotTypeField.Refresh();
        }

        private void OnSelectedSheetContextChanged() {
            _selectedSheetField.Refresh();
        }

        private void OnChartFramePeriodContextUpdated() {
            _chartFramePeriodField.Refresh();
        }

        /// <summary>
        /// Closes any open sheet first, then pushes the order screen by type for the current
        /// symbol. After the order is placed the order screen navigates back, and its back button
        /// reads as Cancel. The short tap opens the QuickTrade sheet instead.
        /// </summary>
        private void NavigateToOrderScreenByLongTap() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);

            var parameters = new CreateOrderViewModelParameters {
                AfterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateBack,
                SymbolName = _symbolContext.Value.Name,
                IsOpenedFromFullScreenChart = true,
                BackButton = BackButtonType.Cancel
            };

            _navigationService.Push(typeof(CreateOrderViewModel), parameters);
        }
        
        /// <summary>
        /// Closes the sheet, builds the options page over the chart JSON context and passes the
        /// positions-and-orders flag from Initialize. InitializeAsync is started but not awaited,
        /// so the page is pushed while its initialization may still be running; the other navigate
        /// methods do the same.
        /// </summary>
        private void NavigateToSettings() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            
            var viewModel =
                _chartOptionsPageViewModelFactory.Create(_chartJsonContext);
            var parameter = new ChartOptionListViewModelParameter(_showPositionsAndOrdersOptions);

            viewModel.InitializeAsync(parameter);

            _navigationService.Push(viewModel);
        }

        /// <summary>
        /// Toggle pattern shared by the sheet methods: if QuickTrade is already the open sheet it
        /// becomes null, otherwise QuickTrade replaces whatever is open. For example, with
        /// Indicators open, one tap gives QuickTrade and a second gives null. The cast makes the
        /// conditional typed as ChartSheetKind?, since null and a bare enum have no common type.
        /// </summary>
        private void ToggleOrderSheet() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.QuickTrade
                ? (ChartSheetKind?)null
                : ChartSheetKind.QuickTrade);
        }

        private void ToggleChartPlotTypeSheet() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.ChartPlotType
                ? (ChartSheetKind?)null
                : ChartSheetKind.ChartPlotType);
        }

        /// <summary>
        /// With at least one favourite period the short tap toggles the compact period sheet. With
        /// an empty favourites list there is nothing to show there, so the short tap behaves like
        /// the long tap and opens the full tabbed selector.
        /// </summary>
        private void ToggleChartFramePeriodSheet() {
            if (_favoriteChartFramePeriodPersistenceService.Items.Any()) {
                _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.ChartFramePeriod
                ? (ChartSheetKind?)null
                : ChartSheetKind.ChartFramePeriod);
            }
            else {
                NavigateTabbedChartFramePeriodSelector();
            }
        }

        /// <summary>
        /// Clears the sheet so it is not left open behind the pushed screen. The selector gets the
        /// same period context this panel watches, so a period chosen there reaches
        /// ChartFramePeriod through OnChartFramePeriodContextUpdated. Tab parameters are left at
        /// their defaults.
        /// </summary>
        private void NavigateTabbedChartFramePeriodSelector() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);

            var viewModel =
                _periodSelectorTabbedViewModelFactory.Create(
                    _chartFramePeriodContext,
                    _chartJsonContext);

            viewModel.InitializeAsync(
                new TabbedViewModelInitParameters<PeriodSelectorTabKind>());

            _navigationService.Push(viewModel);
        }

        private void ToggleOptionsSheet() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.Options
                ? (ChartSheetKind?)null
                : ChartSheetKind.Options);
        }

        /// <summary>
        /// Closes any sheet, then switches the shared tools-panel context to the crosshair panel.
        /// The analytics event is sent after the switch, on both short and long tap.
        /// </summary>
        private void TurnOnCrosshairToolsPanel() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Crosshair);
            
            TrackCrosshairAnalytic();
        }

        /// <summary>
        /// Records the crosshair mode name with the symbol, frame period and plot type in effect at
        /// the moment of the tap.
        /// </summary>
        private void TrackCrosshairAnalytic() {
            var analyticEvent = new ToolAppliedEvent(
                ChartMode.Crosshair.ToString(),
                _symbolContext.Value.Name,
                _chartFramePeriodContext.ChartFramePeriod,
                _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            _analyticService.Track(analyticEvent);
        }

        /// <summary>
        /// ShowIfNeeded runs before the toggle on every short tap, whether the drawings sheet is
        /// about to open or close.
        /// </summary>
        private void ToggleDrawingsSheet() {
            _chartDrawingsSetUpSwitcherDialogService.ShowIfNeeded();

            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.Drawings
                ? (ChartSheetKind?)null
                : ChartSheetKind.Drawings);
        }

        /// <summary>
        /// The drawings list gets the main-thread drawing repository and both chart contexts. The
        /// symbol name is passed as a parameter rather than as the symbol context.
        /// </summary>
        private void NavigateToDrawingsSettings() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);

            var viewModel =
                _drawingCollectionViewModelFactory.Create(
                    _mainThreadDrawingRepository,
                    _chartFramePeriodContext,
                    _chartJsonContext);

            var parameter = new DrawingCollectionViewModelParameter {
                SymbolName = _symbolContext.Value.Name
            };

            viewModel.InitializeAsync(parameter);

            _navigationService.Push(viewModel);
        }

        private void ToggleIndicatorsSheet() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.Indicators
                ? (ChartSheetKind?)null
                : ChartSheetKind.Indicators);
        }

        /// <summary>
        /// Unlike the other screens, the indicator list receives all five shared contexts,
        /// including the symbol and thread-safe chart contexts. Its parameter carries no data.
        /// </summary>
        private void NavigateToIndicatorSettings() {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);

            var viewModel =
                _indicatorCollectionViewModelFactory.Create(
                    _mainThreadIndicatorService,
                    _chartFramePeriodContext,
                    _chartJsonContext,
                    _symbolContext,
                    _threadSafeChartContext);

            viewModel.InitializeAsync(new EmptyViewModelParameter());

            _navigationService.Push(viewModel);
        }

        /// <summary>
        /// Unsubscribes first so no refresh runs during teardown, then disposes all fourteen
        /// commands. Cancelling the token last ends any tutorial check still awaited inside a
        /// command.
        /// </summary>
        public void Dispose() {
            _chartFramePeriodContext.UpdatedInMainThread -=
                OnChartFramePeriodContextUpdated;

            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -=
                OnSelectedSheetContextChanged;

            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -=
                OnChartPlotTypeContextChanged;
                
            ChartFramePeriodShortTapCommand.Dispose();
            ChartFramePeriodLongTapCommand.Dispose();
            PlotTypeShortTapCommand.Dispose();
            PlotTypeLongTapCommand.Dispose();
            IndicatorShortTapCommand.Dispose();
            IndicatorLongTapCommand.Dispose();
            OrderShortTapCommand.Dispose();
            OrderLongTapCommand.Dispose();
            DrawingShortTapCommand.Dispose();
            DrawingLongTapCommand.Dispose();
            CrosshairShortTapCommand.Dispose();
            CrosshairLongTapCommand.Dispose();
            SettingsShortTapCommand.Dispose();
            SettingsLongTapCommand.Dispose();

            _privateCancellationToken.Cancel();
        }
    }
}
