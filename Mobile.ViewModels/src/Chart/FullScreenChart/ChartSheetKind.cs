/*
 * Kinds of sheet the full-screen chart can open, covering trading, plot type, frame period,
 * options, indicators, drawings and price alerts. The open kind is held as a nullable value in
 * IThreadSafeChartContext.SelectedSheetContext.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public enum ChartSheetKind
    {
        QuickTrade,
        TradingCentralTargetActionSheet,
        BbspNeutralTargetActionSheet,
        BbspLongShortTargetActionSheet,
        ChartPlotType,
        ChartFramePeriod,
        Options,
        Indicators,
        Drawings,
        EditPriceAlert,
        CreatePriceAlert,
        DrawingDetails,
        DrawingCoordinates,
        DrawingLevels,
        DrawingPriceTimeLevels,
        SymbolSelector
    }
}
