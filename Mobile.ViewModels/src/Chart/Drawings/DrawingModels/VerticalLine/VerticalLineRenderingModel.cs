/*
 * Holds the pixel geometry and selection of one vertical line: a line shape from top to bottom at
 * x and a dot at its vertical middle. Every change of position goes through UpdateCoordinates, so
 * the dot and both line ends always share one x.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
	/// <summary>
	/// A line across the whole panel height at one time, with its handle in the middle.
	/// </summary>
	public sealed class VerticalLineRenderingModel : IVerticalLineRenderingModel
	{
		public VerticalLineRenderingModel(string instanceId, IDotShape centralDot, ILineShape lineShape)
		{
			InstanceId = instanceId;
			CentralDot = centralDot;
			LineShape = lineShape;
		}

		public IDotShape CentralDot { get; }
		public ILineShape LineShape { get; }
		/// <summary>
		/// Defaults to Finished, so a model built outside placement behaves as a line that is
		/// already placed.
		/// </summary>
		public OnePointPlacementState PlacementState { get; set; } = OnePointPlacementState.Finished;
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.VerticalLine;
		/// <summary>
		/// Both the drawn area and the tappable area are the line's boundary; the dot is not
		/// included.
		/// </summary>
		public Bounds RenderingBounds => LineShape.Boundary;
		public Bounds TapBounds => LineShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		public void UpdateCoordinates(double x, double top, double bottom)
		{
			CentralDot.PixelCoordinates = new PixelCoordinates(x, (top + bottom) / 2);
			LineShape.StartPixelCoordinates = new PixelCoordinates(x, top);
			LineShape.EndPixelCoordinates = new PixelCoordinates(x, bottom);
		}

		public void UpdateX(double newX)
		{
			// Keeps the current top and bottom from the line's ends. Example: ends at y 0 and 600
			// with newX 50 put the dot at (50, 300).
			UpdateCoordinates(newX, LineShape.StartPixelCoordinates.Y, LineShape.EndPixelCoordinates.Y);
		}

		/// <summary>
		/// Takes the time (x) of the same line drawn on another panel; the line keeps this panel's height.
		/// </summary>
		public void CopyFrom(VerticalLineRenderingModel other)
		{
			UpdateX(other.LineShape.StartPixelCoordinates.X);
			PlacementState = other.PlacementState;
			IsLocked = other.IsLocked;
		}

		public void Select(SelectedShape selectedShape)
		{
			// Any selection other than SelectedVerticalLine, including SelectedShape.Nothing,
			// deselects both shapes. When the line is selected, the line, not the dot, is reported
			// as SelectedShape.
			var isSelected = selectedShape is SelectedVerticalLine;
			LineShape.IsSelected = isSelected;
			CentralDot.IsSelected = isSelected;
			SelectedShape = isSelected ? LineShape : null;
		}
	}
}
