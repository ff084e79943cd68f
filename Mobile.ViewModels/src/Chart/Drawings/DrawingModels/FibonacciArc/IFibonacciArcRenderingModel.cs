/*
 * Fibonacci arc rendering model, made of a pivot line, a replaceable array of arc levels, the
 * chart symbol and a two-point placement state.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc {

    public interface IFibonacciArcRenderingModel: IRenderingModel {
        IThreePointsLineModel PivotLineModel { get; }

        IArcRenderingModel[] Levels { get; set; }

        IThreadSafeChartSymbol ThreadSafeSymbol { get; }

        TwoPointsPlacementState PlacementState { get; set; }
    }
}
