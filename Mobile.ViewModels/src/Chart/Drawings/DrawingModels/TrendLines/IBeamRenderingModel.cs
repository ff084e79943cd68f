/*
 * A beam rendering model combines a text shape, a three-point line model and a mutable two-point
 * placement state.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IBeamRenderingModel : IRenderingModel
	{
		ITextShape TextShape { get; }
		IThreePointsLineModel LineModel { get; }
		TwoPointsPlacementState PlacementState { get; set; }
	}
}
