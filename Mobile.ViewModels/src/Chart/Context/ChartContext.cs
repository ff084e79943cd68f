/*
 * Bundles everything one chart needs into a single context object: symbol, position and display
 * options, UI-thread data, drawing and indicator services, the viewport and crosshair model, and
 * the shared scroll and fling state. Nearly all of it is fixed in the constructor and exposed
 * read-only. Only ZoomParameters and DateTimeTransformation change after construction. Each of
 * their setters ignores a value equal to the current one. Otherwise it stores the value and then
 * tells every listener on the matching UI-thread event. Panel contexts, view models and
 * controllers reach the rest of the chart through this object.
 */
using System;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Drawings;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.Domain.TestInstrumentation;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars.ExtrapolationBars;

namespace Mobile.ViewModels.Chart.Context
{
    public sealed class ChartContext : MemoryTrackingObject, IChartContext
    {
        private readonly IChartSymbolProvider _chartSymbolProvider;
        /// <summary>
        /// Both events are created for ThreadKind.UI and are fired only by the matching setter
        /// below. Listeners get no arguments and read the new value back from this context.
        /// </summary>
        private readonly Event<IDateTimeTransformationChangedListener> _dateTimeTransformationChangedEvent;
        private readonly Event<IZoomParametersChangedListener> _zoomParametersChangedEvent;
        private IDateTimeTransformation _dateTimeTransformation;
        private IZoomParameters _zoomParameters;

        /// <summary>
        /// Created once per context and never replaced, so every panel or controller holding this
        /// context shares the same scroll state and fling effect.
        /// </summary>
        public ScrollState ScrollState { get; } = new ScrollState();

        public FlingEffect FlingEffect { get; } = new FlingEffect();

        /// <summary>
        /// The constructor only stores its arguments. No change event fires for the initial zoom
        /// parameters or transformation, so a listener that subscribes later must read the current
        /// values itself.
        /// </summary>
        public ChartContext(
            string symbolName,
            long? positionId,
            ChartSize chartSize,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibility,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IViewPort viewPort,
            ICrosshairToolModel crosshairToolModel,
            IChartSymbolProvider chartSymbolProvider,
            IMobileUIThreadChartDataSource uiThreadChartDataSource,
            IDateTimeCalculationService dateTimeCalculationService,
            ICurrentBarUIThreadService currentBarUIThreadService,
            IVariableValueSource<ChartMode> chartModeVariableValueSource,
            IZoomParameters zoomParameters,
            IDateTimeTransformation initialDateTimeTransformation,
            IThreadSafeChartContext threadSafeChartContext,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IUIThreadDrawingSynchronizationService uiThreadDrawingSynchronizationService,
            IUIThreadDrawingRepository uiThreadDrawingRepository,
            IChartColorsForUIThreadViewModel colorsViewModel,
            IUIThreadIndicatorService uiThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            _chartSymbolProvider = chartSymbolProvider;
            SymbolName = symbolName;
            PositionId = positionId;
            ChartSize = chartSize;
            PendingOrdersVisibility = pendingOrdersVisibility;
            UIThreadDataManager = uiThreadDataManager;
            ViewPort = viewPort;
            CrosshairToolModel = crosshairToolModel;
            UIThreadChartDataSource = uiThreadChartDataSource;
            Mode = chartModeVariableValueSource;
            ThreadSafeChartContext = threadSafeChartContext;
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
            ColorsViewModel = colorsViewModel;
            UIThreadIndicatorService = uiThreadIndicatorService;
            DateTimeCalculationService = dateTimeCalculationService;
            CurrentBarUIThreadService = currentBarUIThreadService;
            ScaleToFitMode = scaleToFitMode;
            UIThreadDrawingSynchronizationService = uiThreadDrawingSynchronizationService;
            UIThreadDrawingRepository = uiThreadDrawingRepository;

            _zoomParameters = zoomParameters;
            _dateTimeTransformationChangedEvent = new Event<IDateTimeTransformationChangedListener>(ThreadKind.UI);
            _zoomParametersChangedEvent = new Event<IZoomParametersChangedListener>(ThreadKind.UI);

            _dateTimeTransformation = initialDateTimeTransformation;
            MainThreadDrawingRepository = mainThreadDrawingRepository;
            ChartFramePeriodContext = chartFramePeriodContext;
            ChartJsonContext = chartJsonContext;
        }

        public ICurrentBarUIThreadService CurrentBarUIThreadService { get; }

        public ChartSize ChartSize { get; }

        public long? PositionId { get; }

        public PendingOrdersVisibilityMode PendingOrdersVisibility { get; }

        public IZoomParameters ZoomParameters
        {
            get { return _zoomParameters; }
            set
            {
                // The static object.Equals accepts null on either side. An equal value keeps the
                // old instance and notifies no one.
                if (Equals(_zoomParameters, value))
                {
                    return;
                }

                // The field is written before listeners run, so a handler that reads
                // ZoomParameters back sees the new value.
                _zoomParameters = value;
                _zoomParametersChangedEvent.ForEachListener(l => l.OnZoomParametersChanged());
            }
        }

        public IUIThreadReadOnlyDataManager UIThreadDataManager { get; }

        public IViewPort ViewPort { get; }

        public IVariableValueSource<ChartMode> Mode { get; }

        public IThreadSafeChartContext ThreadSafeChartContext { get; }

        public IMobileUIThreadChartDataSource UIThreadChartDataSource { get; }

        public ScaleToFitMode ScaleToFitMode { get; }

        public IDateTimeTransformation DateTimeTransformation
        {
            get { return _dateTimeTransformation; }
            set
            {
                // Equals is called on the stored instance, so the transformation passed to the
                // constructor must not be null. An equal value is dropped without notification.
                if (_dateTimeTransformation.Equals(value))
                {
                    return;
                }

                // Assigning before notifying matters because listeners read DateTimeTransformation
                // back from this context and would otherwise get the stale value.
                _dateTimeTransformation = value;
                _dateTimeTransformationChangedEvent.ForEachListener(l => l.OnDateTimeTransformationChanged());
            }
        }

        /// <summary>
        /// The symbol is read through the provider on every access rather than captured once, so a
        /// wrapper swapped in the provider shows up here.
        /// </summary>
        public IChartSymbolWrapper SymbolWrapper => _chartSymbolProvider.SymbolWrapper;

        public IDateTimeCalculationService DateTimeCalculationService { get; }

        public string SymbolName { get; }

        /// <summary>
        /// Exposed as IEvent so callers can only add or remove listeners. Firing stays with the
        /// setters.
        /// </summary>
        public IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent
        {
            get { return _dateTimeTransformationChangedEvent; }
        }

        public IEvent<IZoomParametersChangedListener> ZoomParametersChangedEvent
        {
            get { return _zoomParametersChangedEvent; }
        }

        public ICrosshairToolModel CrosshairToolModel { get; }

        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IUIThreadDrawingSynchronizationService UIThreadDrawingSynchronizationService { get; }

        public IUIThreadDrawingRepository UIThreadDrawingRepository { get; }

        public IMainThreadDrawingRepository MainThreadDrawingRepository { get; }

        public IUIThreadIndicatorService UIThreadIndicatorService { get; }

        public IChartFramePeriodContext ChartFramePeriodContext { get; }

        public IChartJsonContext ChartJsonContext { get; }
    }
}
