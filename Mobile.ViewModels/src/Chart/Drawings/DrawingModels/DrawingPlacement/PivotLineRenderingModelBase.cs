/*
 * Base for drawings built around one three-point line model: it holds the identifiers and display
 * state that other code sets, and keeps at most one of the line's four parts selected. A subclass
 * supplies only GetSelectedPart, which turns a generic selection into a start, middle, end or
 * frame part. Select then clears every part and marks the matching one.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement
{
	/// <summary>
	/// A drawing built on a pivot line: its markers and the line are the selectable parts.
	/// </summary>
	public abstract class PivotLineRenderingModelBase
	{
		protected PivotLineRenderingModelBase(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
		{
			InstanceId = instanceId;
			PivotLineModel = pivotLineModel;
			ThreadSafeSymbol = threadSafeSymbol;
		}

		public string InstanceId { get; }
		public IThreePointsLineModel PivotLineModel { get; }
		public IThreadSafeChartSymbol ThreadSafeSymbol { get; }
		/// <summary>
		/// Defaults to Finished, so a model counts as still being placed only after something sets
		/// another state.
		/// </summary>
		public TwoPointsPlacementState PlacementState { get; set; } = TwoPointsPlacementState.Finished;
		public int OpacityPercent { get; set; }
		public bool IsLocked { get; set; }
		public IShape SelectedShape { get; private set; }
		/// <summary>
		/// Taps on the drawing as a whole are bounded by the line shape alone, not by its markers.
		/// </summary>
		public Bounds TapBounds => PivotLineModel.LineShape.Boundary;

		/// <summary>
		/// The part a selection of this drawing's kind names, or null for any other selection.
		/// </summary>
		protected abstract BeamSelectedShape? GetSelectedPart(SelectedShape selectedShape);

		public void Select(SelectedShape selectedShape)
		{
			// All four flags are cleared first, so a previous selection never lingers when the new
			// one names another part or none.
			SelectedShape = null;
			PivotLineModel.StartMarkerShape.IsSelected = false;
			PivotLineModel.MiddleMarkerShape.IsSelected = false;
			PivotLineModel.EndMarkerShape.IsSelected = false;
			PivotLineModel.LineShape.IsSelected = false;
			switch (GetSelectedPart(selectedShape))
			{
				case BeamSelectedShape.Start:
					SelectedShape = PivotLineModel.StartMarkerShape;
					break;
				case BeamSelectedShape.Middle:
					SelectedShape = PivotLineModel.MiddleMarkerShape;
					break;
				case BeamSelectedShape.End:
					SelectedShape = PivotLineModel.EndMarkerShape;
					break;
				case BeamSelectedShape.Frame:
					SelectedShape = PivotLineModel.LineShape;
					break;
				// A null part, or one not listed, leaves SelectedShape null with nothing marked,
				// which is how a selection of another drawing's kind deselects this one.
				default:
					return;
			}
			SelectedShape.IsSelected = true;
		}
	}
}
