/*
 * Fibonacci expansion rendering model, made of a three-point polyline frame, a replaceable level
 * array, the chart symbol, a three-point placement state and an opacity percentage.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion {

    public interface IFibonacciExpansionRenderingModel: IRenderingModel {
        IThreePointsPolylineFrameShape FrameShape { get; }

        ILevelRenderingModel[] Levels { get; set; }

        IThreadSafeChartSymbol ThreadSafeSymbol { get; }

        ThreePointsPlacementState PlacementState { get; set; }

        /// <summary>
        /// A settable int; this interface enforces no range on it.
        /// </summary>
        int OpacityPercent { get; set; }
    }
}
