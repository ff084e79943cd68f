/*
 * Fibonacci time-zones rendering model, made of a pivot line, a replaceable level array, the chart
 * symbol, a two-point placement state and an opacity percentage.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones {

    public interface IFibonacciTimezonesRenderingModel: IRenderingModel {
        IThreePointsLineModel PivotLineModel { get; }

        /// <summary>
        /// Uses its own level type, which lacks the ShowPrice flag of the shared Fibonacci level.
        /// </summary>
        IFibonacciTimezonesLevelRenderingModel[] Levels { get; set; }

        IThreadSafeChartSymbol ThreadSafeSymbol { get; }

        TwoPointsPlacementState PlacementState { get; set; }

        int OpacityPercent { get; set; }
    }
}
