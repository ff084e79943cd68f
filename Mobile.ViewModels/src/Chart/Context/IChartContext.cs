using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Drawings;
using Mobile.Domain.TrendBars.ExtrapolationBars;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Context
{
    // IChartViewModel has a lot of information IPanelViewModel requires also.
    // IPanelViewModel is not aware of IChartViewModel.
    /// <summary>
    /// Contains high level chart information including things like <see cref="ChartMode"/>
    /// Also includes <see cref="ViewPort.ViewPort"/> and <see cref="DateTimeTransformation"/>
    /// DOES NOT CONTAIN :
    ///  - heavy references for
    ///       + <see cref="IPanelsCollectionViewModel"/> that contains "IPanelControllers" 
    /// -   + <see cref="IChartViewModel"/> the parent
    ///  Your main focus should be to keep this clean.
    /// </summary>
    public interface IChartContext
    {
        /// <summary>
        /// The right now single source of bars for all panels
        /// </summary>
        IThreadSafeChartContext ThreadSafeChartContext { get; }

        /// <summary>
        /// May be null, so code using it must handle charts with no position.
        /// </summary>
        long? PositionId { get; }

        PendingOrdersVisibilityMode PendingOrdersVisibility { get; }

        /// <summary>
        /// Settable; listeners learn of a new value through DateTimeTransformationChangedEvent.
        /// </summary>
        IDateTimeTransformation DateTimeTransformation { get; set; }

        IDateTimeCalculationService DateTimeCalculationService { get; }

        string SymbolName { get; }

        /// <summary>
        /// Settable; a new value is announced through ZoomParametersChangedEvent.
        /// </summary>
        IZoomParameters ZoomParameters { get; set; }

        IUIThreadReadOnlyDataManager UIThreadDataManager { get; }

        /// <summary>
        /// Read-only here; the position is changed through IViewPortController.
        /// </summary>
        IViewPort ViewPort { get; }

        FlingEffect FlingEffect { get; }

        ScrollState ScrollState { get; }

        IChartSymbolWrapper SymbolWrapper { get; }

        /// <summary>
        /// Current gesture mode; read and change it through the value source.
        /// </summary>
        IVariableValueSource<ChartMode> Mode { get; }

        IMobileUIThreadChartDataSource UIThreadChartDataSource { get; }

        ScaleToFitMode ScaleToFitMode { get; }

        IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent { get; }

        IEvent<IZoomParametersChangedListener> ZoomParametersChangedEvent { get; }

        ChartSize ChartSize { get; }

        ICurrentBarUIThreadService CurrentBarUIThreadService { get; }

        ICrosshairToolModel CrosshairToolModel { get; }

        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        IUIThreadDrawingSynchronizationService UIThreadDrawingSynchronizationService { get; }

        IUIThreadDrawingRepository UIThreadDrawingRepository { get; }

        /// <summary>
        /// Main-thread repository kept beside the UI-thread one; use each only on its own thread.
        /// </summary>
        IMainThreadDrawingRepository MainThreadDrawingRepository { get; }

        IUIThreadIndicatorService UIThreadIndicatorService { get; }

        IChartFramePeriodContext ChartFramePeriodContext { get; }

        IChartJsonContext ChartJsonContext { get; }
    }
}
