/*
 * Holds a pitchfork's drawable parts (the frame, the dots for A to D and the oblique levels) along
 * with mutable settings for its type, placement progress and opacity.
 */
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IPitchforkRenderingModel : IRenderingModel
	{
		PitchforkType PitchforkType { get; set; }
		IPitchforkFrameShape PitchforkFrameShape { get; }
		IDotShape ADotShape { get; }
		IDotShape BDotShape { get; }
		IDotShape CDotShape { get; }
		IDotShape DDotShape { get; }
		/// <summary>
		/// Levels is settable, so a whole new array can replace the current levels instead of each
		/// one being edited.
		/// </summary>
		IObliqueLevelRenderingModel[] Levels { get; set; }
		ThreePointsPlacementState PlacementState { get; set; }
		int OpacityPercent { get; set; }
	}
}
