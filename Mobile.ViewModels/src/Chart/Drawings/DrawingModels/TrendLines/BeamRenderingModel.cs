/*
 * Holds the shapes that draw a beam line and tracks which one of them is selected. The arrow line
 * variant adds an arrow shape and reports its own drawing type. Selection is exclusive: Select
 * clears every part before it marks at most one.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public class BeamRenderingModel : IBeamRenderingModel
	{
		public BeamRenderingModel(string instanceId, IThreePointsLineModel lineModel, ITextShape textShape)
		{
			InstanceId = instanceId;
			LineModel = lineModel;
			TextShape = textShape;
		}

		public ITextShape TextShape { get; }
		public IThreePointsLineModel LineModel { get; }
		/// <summary>
		/// Starts as Finished, so a model built outside placement can be interacted with at once.
		/// </summary>
		public TwoPointsPlacementState PlacementState { get; set; } = TwoPointsPlacementState.Finished;
		public string InstanceId { get; }
		public virtual UIThreadDrawingType DrawingType => UIThreadDrawingType.Beam;
		/// <summary>
		/// Both bounds are read from the line shape on every access, so they follow its endpoints
		/// as it moves.
		/// </summary>
		public Bounds RenderingBounds => LineModel.LineShape.Boundary;
		public Bounds TapBounds => LineModel.LineShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		public void Select(SelectedShape selectedShape)
		{
			SelectedShape = null;
			LineModel.StartMarkerShape.IsSelected = false;
			LineModel.MiddleMarkerShape.IsSelected = false;
			LineModel.EndMarkerShape.IsSelected = false;
			LineModel.LineShape.IsSelected = false;
			if (selectedShape is SelectedBeam selectedBeam)
			{
				// An unknown enum value throws, and any selection other than a beam leaves nothing
				// selected, which is how deselection happens.
				SelectedShape = selectedBeam.Value switch
				{
					BeamSelectedShape.Start => LineModel.StartMarkerShape,
					BeamSelectedShape.Middle => LineModel.MiddleMarkerShape,
					BeamSelectedShape.End => LineModel.EndMarkerShape,
					BeamSelectedShape.Frame => LineModel.LineShape,
					_ => throw new ArgumentOutOfRangeException()
				};
				SelectedShape.IsSelected = true;
			}
		}
	}

	public sealed class ArrowLineRenderingModel : BeamRenderingModel, IArrowLineRenderingModel
	{
		public ArrowLineRenderingModel(string instanceId, IThreePointsLineModel lineModel, ITextShape textShape, IArrowShape arrowShape)
			: base(instanceId, lineModel, textShape)
		{
			ArrowShape = arrowShape;
		}

		public IArrowShape ArrowShape { get; }
		/// <summary>
		/// Overrides only the type and keeps the beam's selection and bounds.
		/// </summary>
		public override UIThreadDrawingType DrawingType => UIThreadDrawingType.ArrowLine;
	}
}
