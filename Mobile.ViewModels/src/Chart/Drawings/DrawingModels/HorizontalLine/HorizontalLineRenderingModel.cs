/*
 * Holds the pixel geometry of one horizontal line, made up of a central dot and a line shape that
 * always share one Y. UpdateCoordinates sets all three points together, and UpdateY reuses the
 * line's current ends. Both rendering bounds and tap bounds come from the line shape. Selection is
 * all or nothing: both shapes are highlighted together.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine
{
	/// <summary>
	/// A line across the whole panel width at one price, with its handle in the middle.
	/// </summary>
	public sealed class HorizontalLineRenderingModel : IHorizontalLineRenderingModel
	{
		public HorizontalLineRenderingModel(string instanceId, IDotShape centralDot, ILineShape lineShape)
		{
			InstanceId = instanceId;
			CentralDot = centralDot;
			LineShape = lineShape;
		}

		public IDotShape CentralDot { get; }
		public ILineShape LineShape { get; }
		/// <summary>
		/// Defaults to Finished so models built for drawings that already exist count as placed;
		/// only the placement strategy sets PlacePointA.
		/// </summary>
		public OnePointPlacementState PlacementState { get; set; } = OnePointPlacementState.Finished;
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.HorizontalLine;
		public Bounds RenderingBounds => LineShape.Boundary;
		public Bounds TapBounds => LineShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		/// <summary>
		/// Example: left 0, right 400, y 120 puts the dot at (200, 120) and the line from (0, 120)
		/// to (400, 120).
		/// </summary>
		public void UpdateCoordinates(double left, double right, double y)
		{
			CentralDot.PixelCoordinates = new PixelCoordinates((left + right) / 2, y);
			LineShape.StartPixelCoordinates = new PixelCoordinates(left, y);
			LineShape.EndPixelCoordinates = new PixelCoordinates(right, y);
		}

		public void UpdateY(double newY)
		{
			// Keeps the line's current X ends and changes only the row, so a drag cannot change
			// the width.
			UpdateCoordinates(LineShape.StartPixelCoordinates.X, LineShape.EndPixelCoordinates.X, newY);
		}

		/// <summary>
		/// Any selection other than SelectedHorizontalLine clears both highlights. When selected,
		/// both shapes are highlighted, but the line is the one reported as SelectedShape.
		/// </summary>
		public void Select(SelectedShape selectedShape)
		{
			var isSelected = selectedShape is SelectedHorizontalLine;
			LineShape.IsSelected = isSelected;
			CentralDot.IsSelected = isSelected;
			SelectedShape = isSelected ? LineShape : null;
		}
	}
}
