/*
 * Holds the per-chart state as a set of separate thread-safe value holders. Every holder is
 * created in the constructor with the same main-thread and UI-thread dispatchers. Initial values
 * come from the constructor arguments, from matching flags in the chart options JSON and from the
 * main panel JSON, while the crosshair, selected drawing, deselection and pixel price holders
 * start at fixed defaults. All properties are get-only, so each holder keeps its identity for the
 * lifetime of the context.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public sealed class ThreadSafeChartContext : IThreadSafeChartContext
    {
        /// <summary>
        /// Each holder gets both dispatchers, so every piece of state can be read and changed from
        /// either thread through its own context.
        /// </summary>
        public ThreadSafeChartContext(
            ChartSheetKind? chartSheetKind,
            SelectedToolsPanel selectedToolsPanel,
            IDomainObjectWithId? positionOrOrder,
            ChartPlotType chartPlotType,
            ChartOption chartOption,
            ChartOptionsJson chartOptionsJson,
            ChartPanelJson mainPanelJson,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            // A null sheet kind is kept as a valid value, because the context is typed
            // ChartSheetKind?.
            SelectedSheetContext =
                new ThreadSafeContext<ChartSheetKind?>(chartSheetKind, mainThreadDispatcher, uiThreadDispatcher);
            SelectedToolsPanelContext =
                new ThreadSafeContext<SelectedToolsPanel>(selectedToolsPanel, mainThreadDispatcher, uiThreadDispatcher);
            // Uses the nullable context type, where null means nothing is selected; the initial
            // value is the position or order passed in.
            SelectedPriceScrollableItemContext =
                new ThreadSafeNullableContext<IDomainObjectWithId>(positionOrOrder, mainThreadDispatcher, uiThreadDispatcher);
            ChartPlotTypeContext =
                new ThreadSafeContext<ChartPlotType>(chartPlotType, mainThreadDispatcher, uiThreadDispatcher);
            // No crosshair state is passed in, so it starts at default(CrosshairState).
            CrosshairContext =
                new ThreadSafeContext<CrosshairState>(default, mainThreadDispatcher, uiThreadDispatcher);
            ChartOptionContext = new ThreadSafeContext<ChartOption>(chartOption, mainThreadDispatcher, uiThreadDispatcher);
            // Each option toggle from here on copies one flag from chartOptionsJson; ShowVolume,
            // for example, feeds ChartTickVolumeOptionContext.
            ChartAskOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowAsk, mainThreadDispatcher, uiThreadDispatcher);
            ChartBidOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowBid, mainThreadDispatcher, uiThreadDispatcher);
            ChartOrdersOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowOrders, mainThreadDispatcher, uiThreadDispatcher);
            ChartPositionsOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowPositions, mainThreadDispatcher, uiThreadDispatcher);
            ChartPriceAlertsOptionContext = new ThreadSafeContext<bool>(chartOptionsJson.ShowPriceAlerts, mainThreadDispatcher, uiThreadDispatcher);
            ChartTargetsOptionContext = new ThreadSafeContext<bool>(chartOptionsJson.ShowTargets, mainThreadDispatcher, uiThreadDispatcher);
            ChartTickVolumeOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowVolume, mainThreadDispatcher, uiThreadDispatcher);
            ChartPeriodSeparatorsOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowPeriodSeparators, mainThreadDispatcher, uiThreadDispatcher);
            ChartGridOptionContext =
                new ThreadSafeContext<bool>(chartOptionsJson.ShowGrid, mainThreadDispatcher, uiThreadDispatcher);
            ChartIndicatorTitlesOptionContext = new ThreadSafeContext<bool>(chartOptionsJson.ShowIndicatorTitles, mainThreadDispatcher, uiThreadDispatcher);
            // With no Mobile section the null-conditional gives null, and null == true is false,
            // so such a chart starts unpinned.
            ChartPinMainChartOptionContext =
                new ThreadSafeContext<bool>(mainPanelJson.Mobile?.IsPinned == true, mainThreadDispatcher, uiThreadDispatcher);
            // No drawing is selected when the context is created.
            SelectedDrawingIdContext =
                new ThreadSafeContext<string?>(null, mainThreadDispatcher, uiThreadDispatcher);
            // Deselection starts allowed.
            AllowDeselectionContext =
                new ThreadSafeContext<bool>(true, mainThreadDispatcher, uiThreadDispatcher);
            // Starts at 0 until another component sets it.
            MainPanelPixelPriceContext =
                new ThreadSafeContext<double>(0, mainThreadDispatcher, uiThreadDispatcher);
        }


        public IThreadSafeContext<ChartSheetKind?> SelectedSheetContext { get; }

        public IThreadSafeContext<SelectedToolsPanel> SelectedToolsPanelContext { get; }
        
        public IThreadSafeContext<ChartPlotType> ChartPlotTypeContext { get; }
        
        public IThreadSafeContext<bool> AllowDeselectionContext { get; }

        
        /// <summary>
        /// The tablet full-screen view model keeps this value in step with its shared selection
        /// context.
        /// </summary>
        public IThreadSafeNullableContext<IDomainObjectWithId> SelectedPriceScrollableItemContext { get; }
        public IThreadSafeContext<CrosshairState> CrosshairContext { get; }
        public IThreadSafeContext<ChartOption> ChartOptionContext { get; }
        public IThreadSafeContext<bool> ChartAskOptionContext { get; }
        public IThreadSafeContext<bool> ChartBidOptionContext { get; }
        public IThreadSafeContext<bool> ChartOrdersOptionContext { get; }
        public IThreadSafeContext<bool> ChartPositionsOptionContext { get; }
        public IThreadSafeContext<bool> ChartPriceAlertsOptionContext { get; }
        public IThreadSafeContext<bool> ChartTargetsOptionContext { get; }
        public IThreadSafeContext<bool> ChartTickVolumeOptionContext { get; }
        public IThreadSafeContext<bool> ChartPeriodSeparatorsOptionContext { get; }
        public IThreadSafeContext<bool> ChartGridOptionContext { get; }
        public IThreadSafeContext<bool> ChartIndicatorTitlesOptionContext { get; }
        public IThreadSafeContext<bool> ChartPinMainChartOptionContext { get; }
        public IThreadSafeContext<double> MainPanelPixelPriceContext { get; }

        public IThreadSafeContext<string?> SelectedDrawingIdContext { get; }
    }
}
