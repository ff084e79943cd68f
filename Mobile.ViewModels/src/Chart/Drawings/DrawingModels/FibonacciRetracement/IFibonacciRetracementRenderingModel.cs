/*
 * Fibonacci retracement rendering model, made of a pivot line, a replaceable level array, the
 * chart symbol, a two-point placement state and an opacity percentage; the Fibonacci levels
 * service updates and adjusts its levels.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement {
    public interface IFibonacciRetracementRenderingModel: IRenderingModel {
        IThreePointsLineModel PivotLineModel { get; }
        ILevelRenderingModel[] Levels { get; set; }
        IThreadSafeChartSymbol ThreadSafeSymbol { get; }
        TwoPointsPlacementState PlacementState { get; set; }
        int OpacityPercent { get; set; }
    }
}
