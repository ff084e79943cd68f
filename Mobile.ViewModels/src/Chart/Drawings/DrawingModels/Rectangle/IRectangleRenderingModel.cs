/*
 * Holds a rectangle's drawable parts: a frame shape, nine letter-named dot shapes and a two-point
 * placement state. The placement state is the only settable member, and each dot is reached
 * through its own property rather than through a collection.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public interface IRectangleRenderingModel : IRenderingModel
	{
		IRectangleFrameShape RectangleFrameShape { get; }
		IDotShape ADotShape { get; }
		IDotShape A1DotShape { get; }
		IDotShape BDotShape { get; }
		IDotShape B1DotShape { get; }
		IDotShape CDotShape { get; }
		IDotShape C1DotShape { get; }
		IDotShape DDotShape { get; }
		IDotShape D1DotShape { get; }
		IDotShape ODotShape { get; }
		TwoPointsPlacementState PlacementState { get; set; }
	}
}
