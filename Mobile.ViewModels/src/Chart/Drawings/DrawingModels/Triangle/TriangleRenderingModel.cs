/*
 * Holds a triangle's frame and its three corner dots, its placement state, and the one selected
 * part. Select clears every part before it marks at most one.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public sealed class TriangleRenderingModel : ITriangleRenderingModel
	{
		public TriangleRenderingModel(string instanceId, ITriangleFrameShape triangleFrameShape, IDotShape dotAShape,
			IDotShape dotBShape, IDotShape dotCShape)
		{
			InstanceId = instanceId;
			TriangleFrameShape = triangleFrameShape;
			DotAShape = dotAShape;
			DotBShape = dotBShape;
			DotCShape = dotCShape;
		}

		public ITriangleFrameShape TriangleFrameShape { get; }
		public IDotShape DotAShape { get; }
		public IDotShape DotBShape { get; }
		public IDotShape DotCShape { get; }
		/// <summary>
		/// Defaults to Finished, so only models that placement explicitly resets go through the
		/// corner-by-corner states.
		/// </summary>
		public ThreePointsPlacementState PlacementState { get; set; } = ThreePointsPlacementState.Finished;
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.Triangle;
		/// <summary>
		/// Both bounds come from the frame on every read, so they follow corner moves.
		/// </summary>
		public Bounds RenderingBounds => TriangleFrameShape.Boundary;
		public Bounds TapBounds => TriangleFrameShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		public void Select(SelectedShape selectedShape)
		{
			SelectedShape = null;
			DotAShape.IsSelected = false;
			DotBShape.IsSelected = false;
			DotCShape.IsSelected = false;
			TriangleFrameShape.IsSelected = false;
			if (selectedShape is SelectedTriangle selectedTriangle)
			{
				// An unknown enum value throws, and any selection other than a triangle, such as
				// Nothing, leaves no part selected.
				SelectedShape = selectedTriangle.Value switch
				{
					TriangleSelectedShape.A => DotAShape,
					TriangleSelectedShape.B => DotBShape,
					TriangleSelectedShape.C => DotCShape,
					TriangleSelectedShape.Frame => TriangleFrameShape,
					_ => throw new ArgumentOutOfRangeException()
				};
				// SelectedShape and the shape's own flag are set together, so both views of the
				// selection agree.
				SelectedShape.IsSelected = true;
			}
		}
	}
}
