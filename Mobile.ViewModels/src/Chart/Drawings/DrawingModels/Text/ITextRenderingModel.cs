/*
 * Holds a text drawing's drawable parts: a text frame shape, nine letter-named dot shapes and a
 * two-point placement state, which is the only settable member. The set of dot names is the same
 * as the rectangle rendering model's.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	public interface ITextRenderingModel : IRenderingModel
	{
		ITextFrameShape TextFrameShape { get; }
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
