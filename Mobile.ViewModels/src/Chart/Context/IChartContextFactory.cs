/*
 * Builds the UI-thread chart context from parts the caller has already made: data sources and data
 * manager, view port, drawing repositories, indicator service, colors, chart mode source, zoom and
 * frame period. Because every part arrives as an argument, each one has to exist before this call.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Drawings;
using Mobile.Domain.TrendBars.ExtrapolationBars;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// The resulting IChartContext exposes matching members such as PositionId, Mode,
    /// ZoomParameters, ViewPort and the drawing repositories.
    /// </summary>
    public interface IChartContextFactory
    {
        /// <summary>
        /// initialDateTimeTransformation is a concrete DateTimeTransformation used as the starting
        /// value, while the context exposes IDateTimeTransformation with a setter so it can be
        /// replaced later; positionId is nullable.
        /// </summary>
        IChartContext CreateForUIThread(
            string symbolName,
            long? positionId,
            ChartSize chartSize,
            IThreadSafeChartContext threadSafeChartContext,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibility,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IViewPort viewPort,
            IChartSymbolProvider chartSymbolProvider,
            IMobileUIThreadChartDataSource uiThreadChartDataSource,
            IDateTimeCalculationService dateTimeCalculationService,
            ICurrentBarUIThreadService currentBarUIThreadService,
            IVariableValueSource<ChartMode> chartModeVariableValueSource,
            IZoomParameters zoomParameters,
            DateTimeTransformation initialDateTimeTransformation,
            IUIThreadDrawingRepository uiThreadDrawingRepository,
            IChartColorsForUIThreadViewModel chartColorsForUIThreadViewModel,
            IUIThreadIndicatorService uiThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext);
    }
}
