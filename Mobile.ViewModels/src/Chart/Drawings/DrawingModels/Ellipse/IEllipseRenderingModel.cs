/*
 * Rendering model for an ellipse: one frame shape, nine dot shapes named A, A1, B, B1, C, C1, D,
 * D1 and O, and a settable placement state.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse {

    public interface IEllipseRenderingModel : IRenderingModel {
        IEllipseFrameShape EllipseFrameShape { get; }
        IDotShape ADotShape { get; }
        IDotShape A1DotShape { get; }
        IDotShape BDotShape { get; }
        IDotShape B1DotShape { get; }
        IDotShape CDotShape { get; }
        IDotShape C1DotShape { get; }
        IDotShape DDotShape { get; }
        IDotShape D1DotShape { get; }
        IDotShape ODotShape { get; }

        /// <summary>
        /// Uses the two-point states, which matches the A and C pixel pairs that the create and
        /// factory methods take.
        /// </summary>
        TwoPointsPlacementState PlacementState { get; set; }
    }
}
