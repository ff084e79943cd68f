/*
 * Fibonacci fan rendering model, made of a pivot line, separate replaceable arrays of price and
 * time levels, the chart symbol, a two-point placement state and an opacity percentage.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan {
    public interface IFibonacciFanRenderingModel: IRenderingModel {
        IThreePointsLineModel PivotLineModel { get; }
        ILevelRenderingModel[] PriceLevels { get; set; }
        /// <summary>
        /// Has the same level type as the price levels, so the text adjusting service tells the two
        /// apart by method, not by type.
        /// </summary>
        ILevelRenderingModel[] TimeLevels { get; set; }
        IThreadSafeChartSymbol ThreadSafeSymbol { get; }
        TwoPointsPlacementState PlacementState { get; set; }
        int OpacityPercent { get; set; }
    }
}
