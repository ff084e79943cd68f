/*
 * Holds a triangle's drawable parts: the frame shape, one dot each for A, B and C, and a mutable
 * three-point placement state.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public interface ITriangleRenderingModel : IRenderingModel
	{
		ITriangleFrameShape TriangleFrameShape { get; }
		IDotShape DotAShape { get; }
		IDotShape DotBShape { get; }
		IDotShape DotCShape { get; }
		ThreePointsPlacementState PlacementState { get; set; }
	}
}
