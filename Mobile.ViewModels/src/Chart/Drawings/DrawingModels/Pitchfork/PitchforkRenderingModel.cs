/*
 * Holds the pixel shapes of one pitchfork: four dot handles A to D, the frame, and the level ray
 * pairs. It also holds style values, placement state and lock state. Select keeps at most one
 * shape highlighted, and that shape is reported as SelectedShape. ObliqueLevelRenderingModel pairs
 * the two rays drawn for one level with that level's percentage.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public sealed class PitchforkRenderingModel : IPitchforkRenderingModel
	{
		public PitchforkRenderingModel(string instanceId, PitchforkType pitchforkType, IPitchforkFrameShape pitchforkFrameShape,
			IDotShape aDotShape, IDotShape bDotShape, IDotShape cDotShape, IDotShape dDotShape)
		{
			InstanceId = instanceId;
			PitchforkType = pitchforkType;
			PitchforkFrameShape = pitchforkFrameShape;
			ADotShape = aDotShape;
			BDotShape = bDotShape;
			CDotShape = cDotShape;
			DDotShape = dDotShape;
		}

		public PitchforkType PitchforkType { get; set; }
		public IPitchforkFrameShape PitchforkFrameShape { get; }
		public IDotShape ADotShape { get; }
		public IDotShape BDotShape { get; }
		public IDotShape CDotShape { get; }
		public IDotShape DDotShape { get; }
		/// <summary>
		/// Starts empty so code that loops over Levels works before the levels service fills it.
		/// </summary>
		public IObliqueLevelRenderingModel[] Levels { get; set; } = Array.Empty<IObliqueLevelRenderingModel>();
		/// <summary>
		/// Defaults to Finished so models for drawings that already exist behave as placed; the
		/// placement strategy sets PlacePointA for prototypes.
		/// </summary>
		public ThreePointsPlacementState PlacementState { get; set; } = ThreePointsPlacementState.Finished;
		public int OpacityPercent { get; set; }
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.Pitchfork;

		/// <summary>
		/// The tines run off to the screen edge, so only the handles bound the drawing.
		/// </summary>
		public Bounds RenderingBounds => PitchforkFrameShape.Boundary;
		public Bounds TapBounds => PitchforkFrameShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		/// <summary>
		/// Every highlight is cleared first, so at most one shape is ever selected. A selection
		/// that is not a pitchfork selection leaves nothing selected. An undefined value throws
		/// after the highlights are already cleared.
		/// </summary>
		public void Select(SelectedShape selectedShape)
		{
			SelectedShape = null;
			ADotShape.IsSelected = false;
			BDotShape.IsSelected = false;
			CDotShape.IsSelected = false;
			DDotShape.IsSelected = false;
			PitchforkFrameShape.IsSelected = false;
			if (selectedShape is SelectedPitchfork selectedPitchfork)
			{
				SelectedShape = selectedPitchfork.Value switch
				{
					PitchforkSelectedShape.A => ADotShape,
					PitchforkSelectedShape.B => BDotShape,
					PitchforkSelectedShape.C => CDotShape,
					PitchforkSelectedShape.D => DDotShape,
					PitchforkSelectedShape.Frame => PitchforkFrameShape,
					_ => throw new ArgumentOutOfRangeException()
				};
				SelectedShape.IsSelected = true;
			}
		}
	}

	/// <summary>
	/// One level as two rays, offset to either side of D along the line through B and C, plus the
	/// level's percentage.
	/// </summary>
	public sealed class ObliqueLevelRenderingModel : IObliqueLevelRenderingModel
	{
		public ObliqueLevelRenderingModel(IRayShape positiveRayShape, IRayShape negativeRayShape, double percentage)
		{
			PositiveRayShape = positiveRayShape;
			NegativeRayShape = negativeRayShape;
			Percentage = percentage;
		}

		public IRayShape PositiveRayShape { get; }
		public IRayShape NegativeRayShape { get; }
		public double Percentage { get; }
	}
}
