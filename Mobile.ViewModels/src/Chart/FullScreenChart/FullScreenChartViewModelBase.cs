/*
 * Base view model for the full-screen chart. The constructor builds a thread-safe chart context
 * from the chart JSON context and persisted settings, then attaches persistence and selection
 * behaviors and creates the tools panel, chart sheet and alerts panel around that shared context.
 * RecreateChart creates the chart view model asynchronously on the UI thread; it runs at
 * initialization and again whenever the symbol name changes, and each run schedules disposal of
 * the previous chart. ConnectionStatus is a calculated value that combines network status with
 * server readiness and is refreshed by two events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart;

public abstract class FullScreenChartViewModelBase :
    ViewModel,
    IFullScreenChartViewModelBase
{
    private readonly CancellationTokenSource _cancellationTokenSource;
    private readonly IChartJsonContext _chartJsonContext;
    private readonly IChartViewModelFactory _chartViewModelFactory;

    private readonly ICalculatedField<ConnectionStatusType> _connectionStatusField;
    private readonly IConnectionStatusTypeValueSource _connectionStatusTypeValueSource;
    private readonly IFullScreenChartSymbolSetter _fullScreenChartSymbolSetter;

    private readonly ILastEditedDrawingParametersMonitor _lastEditedDrawingParametersMonitor;
    private readonly ILastEditedLevelsObserver _lastEditedLevelsObserver;
    private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
    private readonly ISymbolContext _symbolContext;
    private readonly ITaskSchedulersProvider _taskSchedulersProvider;
    private readonly IThreadSafeChartContextPersistenceBehavior _threadSafeChartContextPersistenceBehavior;
    private readonly IThreadSafeChartContextSelectedPriceScrollableItemBehavior _threadSafeChartContextSelectedPriceScrollableItemBehavior;
    protected readonly IThreadSafeChartContext ThreadSafeChartContext;
    private IChartViewModel _chartViewModel;
    private Task<IChartViewModel>? _createChartViewModelTask;
    private PendingOrdersVisibilityMode _pendingOrdersVisibilityMode;
    private long? _positionId;
    private string _symbolName;

    protected FullScreenChartViewModelBase(
        IChartJsonContext chartJsonContext,
        ISymbolContext symbolContext,
        IChartViewModelFactory chartViewModelFactory,
        IChartToolsPanelViewModelFactory chartToolsPanelViewModelFactory,
        IChartSheetViewModelFactory chartSheetViewModelFactory,
        IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
        IFactory<IThreadSafeChartContext, IThreadSafeChartContextSelectedPriceScrollableItemBehavior> threadSafeChartContextSelectedTradeBehaviorFactory,
        IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
        IServerConnectionStatusProvider serverConnectionStatusProvider,
        ITaskSchedulersProvider taskSchedulersProvider,
        IThreadSafeChartContextFactory threadSafeChartContextFactory,
        IChartSettingsPersistenceService chartSettingsPersistenceService,
        IFullScreenChartSymbolSetter fullScreenChartSymbolSetter,
        IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> chartAlertsPanelViewModelFactory,
        IFactory<IMainThreadDrawingRepository, ILastEditedLevelsObserver> lastEditedLevelsObserverFactory,
        IFactory<IMainThreadDrawingRepository, ILastEditedDrawingParametersMonitor> lastEditedDrawingParametersMonitorFactory)
    {
        _chartJsonContext = chartJsonContext;
        _symbolContext = symbolContext;
        _chartViewModelFactory = chartViewModelFactory;
        _connectionStatusTypeValueSource = connectionStatusTypeValueSource;
        _serverConnectionStatusProvider = serverConnectionStatusProvider;
        _taskSchedulersProvider = taskSchedulersProvider;
        _fullScreenChartSymbolSetter = fullScreenChartSymbolSetter;

        // Cached so OnSymbolContextChanged can ignore notifications that leave the symbol name
        // unchanged.
        _symbolName = symbolContext.Value.Name;

        // Persisted options are cast to ChartOption, while the plot type, chart options and main
        // panel come from the JSON context; the selected tools panel starts at Main.
        ThreadSafeChartContext = threadSafeChartContextFactory.Create(
            null,
            SelectedToolsPanel.Main,
            null,
            _chartJsonContext.ChartPlotType,
            (ChartOption)chartSettingsPersistenceService.Options,
            _chartJsonContext.ChartOptions,
            _chartJsonContext.MainChartPanel);

        _threadSafeChartContextPersistenceBehavior = threadSafeChartContextPersistenceBehaviorFactory.Create(ThreadSafeChartContext, _chartJsonContext);
        _threadSafeChartContextSelectedPriceScrollableItemBehavior = threadSafeChartContextSelectedTradeBehaviorFactory.Create(ThreadSafeChartContext);

        var mainThreadDrawingRepository = _chartJsonContext.MainThreadDrawingRepository;

        _lastEditedLevelsObserver = lastEditedLevelsObserverFactory.Create(mainThreadDrawingRepository);
        _lastEditedDrawingParametersMonitor = lastEditedDrawingParametersMonitorFactory.Create(mainThreadDrawingRepository);

        _cancellationTokenSource = new CancellationTokenSource();
        ChartToolsPanelViewModel = chartToolsPanelViewModelFactory.Create(
            ThreadSafeChartContext,
            _chartJsonContext.MainThreadIndicatorService,
            mainThreadDrawingRepository,
            _chartJsonContext.ChartFramePeriodContext,
            _chartJsonContext,
            _symbolContext);

        ChartSheetViewModel = chartSheetViewModelFactory.Create(
            this,
            ThreadSafeChartContext,
            _chartJsonContext.MainThreadIndicatorService,
            mainThreadDrawingRepository,
            _chartJsonContext.ChartFramePeriodContext,
            _chartJsonContext,
            _symbolContext);

        ChartAlertsPanelViewModel = chartAlertsPanelViewModelFactory.Create(ThreadSafeChartContext);

        // The symbol name is published before the symbol subscription is made. The calculated
        // field is created before the two connection handlers are attached, because those handlers
        // refresh it.
        _fullScreenChartSymbolSetter.SetSymbolName(_symbolContext.Value.Name);
        _symbolContext.ValueChanged += OnSymbolContextChanged;
        _connectionStatusField = CalculatedFields.CreateCalculatedField<ConnectionStatusType>(this, nameof(ConnectionStatus), CalculateConnectionStatus);
        _connectionStatusTypeValueSource.Invalidated += OnConnectionStatusChanged;
        _serverConnectionStatusProvider.IsReadyChanged += OnConnectionStatusChanged;
    }

    public IChartViewModel ChartViewModel
    {
        get => _chartViewModel;
        private set
        {
            // The equality check skips PropertyChanged when the same chart is assigned again.
            if (_chartViewModel == value)
            {
                return;
            }

            _chartViewModel = value;
            RaisePropertyChanged();
        }
    }

    public string Title => string.Empty;

    public string AnalyticScreenId => "FullScreenChart";

    public Task InitializeAsync(object? parameter)
    {
        // Any parameter that is not a FullScreenChartViewModelParameters, null included, falls
        // back to a new instance with default property values.
        return InitializeAsync(parameter as FullScreenChartViewModelParameters ?? new FullScreenChartViewModelParameters());
    }

    public bool IsSecondInitializationAllowed => false;

    public IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

    public ConnectionStatusType ConnectionStatus => _connectionStatusField.Value;

    public IChartSheetViewModel ChartSheetViewModel { get; }

    public IChartAlertsPanelViewModel ChartAlertsPanelViewModel { get; }

    /// <summary>
    /// Position and visibility mode are stored first because RecreateChart reads them. The chart is
    /// awaited before the tools panel and sheet are initialized with the same parameters.
    /// </summary>
    public virtual async Task InitializeAsync(FullScreenChartViewModelParameters parameter)
    {
        _positionId = parameter.PositionId;
        _pendingOrdersVisibilityMode = parameter.PendingOrdersVisibilityMode;

        await RecreateChart();

        ChartToolsPanelViewModel.Initialize(parameter);
        ChartSheetViewModel.Initialize(parameter);
    }

    private void OnSymbolContextChanged()
    {
        if (_symbolName == _symbolContext.Value.Name)
        {
            return;
        }

        _symbolName = _symbolContext.Value.Name;
        // Not awaited: the new chart is created in the background while the symbol setter is
        // updated right away.
        RecreateChart().IgnoreResult();
        _fullScreenChartSymbolSetter.SetSymbolName(_symbolContext.Value.Name);
    }

    private async Task RecreateChart()
    {
        // The previous creation task gets a disposal continuation and is cleared, so
        // OnChartViewModelCreated can no longer assign its result.
        DisposeChartInUiThread();

        var chartViewModelFactoryParameters = new ChartViewModelFactoryParameters(
            ThreadSafeChartContext,
            _symbolContext.Value.Name,
            _positionId,
            _pendingOrdersVisibilityMode,
            ChartSize.FullScreen,
            ScaleToFitMode.FitPriceGraph,
            _chartJsonContext.MainThreadIndicatorService,
            _chartJsonContext.MainThreadDrawingRepository,
            _chartJsonContext.ChartFramePeriodContext,
            _chartJsonContext);

        // Stored so the completion callback can tell whether it belongs to the latest request.
        _createChartViewModelTask = _chartViewModelFactory.CreateAsyncInUiThread(chartViewModelFactoryParameters);

        // The continuation runs on the UI thread only if creation completed. If creation faults or
        // is canceled, the continuation is canceled and awaiting it throws.
        await _createChartViewModelTask
            .ContinueWith(OnChartViewModelCreated, null, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, _taskSchedulersProvider.UIThread);
    }

    private void OnChartViewModelCreated(Task<IChartViewModel> task, object? state)
    {
        ThreadAssert.IsUI();
        // Stale-result check: if the symbol changed while this chart was being built,
        // _createChartViewModelTask now points to a newer task. This result is then dropped, and
        // DisposeChartInUiThread has already scheduled its disposal.
        if (task != _createChartViewModelTask)
        {
            return;
        }

        ChartViewModel = task.Result;
    }

    private ConnectionStatusType CalculateConnectionStatus()
    {
        // Connecting is raised to Connected when the server reports ready; for example, Connecting
        // with IsReady true gives Connected. Connected and WaitingForNetwork pass through
        // unchanged, and any other value throws.
        switch (_connectionStatusTypeValueSource.Value)
        {
            case ConnectionStatusType.Connected:
                return ConnectionStatusType.Connected;

            case ConnectionStatusType.Connecting:
                return _serverConnectionStatusProvider.IsReady ? ConnectionStatusType.Connected : ConnectionStatusType.Connecting;

            case ConnectionStatusType.WaitingForNetwork:
                return ConnectionStatusType.WaitingForNetwork;

            default:
                throw new ArgumentOutOfRangeException($"Unknown {nameof(ConnectionStatusType)} value in FullScreenChartViewModelBase");
        }
    }

    private void OnConnectionStatusChanged()
    {
        // Both status events route here; Refresh recomputes CalculateConnectionStatus behind the
        // ConnectionStatus property.
        _connectionStatusField.Refresh();
    }

    private void DisposeChartInUiThread()
    {
        // Disposal waits for the pending creation to end and runs on the UI thread; clearing the
        // field detaches the task from OnChartViewModelCreated.
        _createChartViewModelTask
            ?.ContinueWith(DisposeChartViewModel, _taskSchedulersProvider.UIThread);

        _createChartViewModelTask = null;
    }

    private static void DisposeChartViewModel(Task<IChartViewModel> task)
    {
        task.Result.Dispose();
    }

    public virtual void Dispose()
    {
        // Events are detached first, so no chart recreation or status refresh starts while the
        // rest is torn down; the symbol setter is then cleared with null.
        _symbolContext.ValueChanged -= OnSymbolContextChanged;
        _connectionStatusTypeValueSource.Invalidated -= OnConnectionStatusChanged;
        _serverConnectionStatusProvider.IsReadyChanged -= OnConnectionStatusChanged;
        _fullScreenChartSymbolSetter.SetSymbolName(null);

        _cancellationTokenSource.CancelAndDispose();

        ChartAlertsPanelViewModel.Dispose();
        ChartToolsPanelViewModel.Dispose();
        ChartSheetViewModel.Dispose();

        _threadSafeChartContextPersistenceBehavior.Dispose();
        _threadSafeChartContextSelectedPriceScrollableItemBehavior.Dispose();
        // Schedules disposal of the current chart once its creation task ends.
        DisposeChartInUiThread();

        _lastEditedLevelsObserver.Dispose();
        _lastEditedDrawingParametersMonitor.Dispose();
        // Drawing prototypes in the shared repository are removed last, after the observers
        // watching that repository are disposed.
        _chartJsonContext.MainThreadDrawingRepository.DeleteDrawingPrototypes();
    }
}

/// <summary>
/// Navigation parameters for the full-screen chart. InitializeAsync reads PositionId and
/// PendingOrdersVisibilityMode and passes the whole object on to the tools panel and the sheet.
/// </summary>
public class FullScreenChartViewModelParameters
{
    public PendingOrdersVisibilityMode PendingOrdersVisibilityMode { get; set; }

    public bool IsSymbolTradeAvailable { get; set; }

    public bool ShowPositionsAndOrdersOptions { get; set; }

    public long? PositionId { get; init; }
}
