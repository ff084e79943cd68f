/*
 * Holds the on-screen state of a Fibonacci expansion drawing: the A-B-C frame with its three dots,
 * the level lines, placement state, opacity and lock flag. The frame is fixed at construction,
 * while level lines come from outside through the settable Levels array. Rendering bounds cover
 * the frame and every level line, but tap bounds cover only the frame, so a tap far out on a level
 * line falls outside TapBounds. Select leaves at most one part flagged as selected and mirrors
 * that part in SelectedShape.
 */
using System;
using System.Linq;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
	public sealed class FibonacciExpansionRenderingModel : IFibonacciExpansionRenderingModel
	{
		public FibonacciExpansionRenderingModel(string instanceId, IThreePointsPolylineFrameShape frameShape, IThreadSafeChartSymbol threadSafeSymbol)
		{
			InstanceId = instanceId;
			FrameShape = frameShape;
			ThreadSafeSymbol = threadSafeSymbol;
		}

		public IThreePointsPolylineFrameShape FrameShape { get; }
		public ILevelRenderingModel[] Levels { get; set; } = Array.Empty<ILevelRenderingModel>();
		public IThreadSafeChartSymbol ThreadSafeSymbol { get; }
		/// <summary>
		/// Starts as Finished, so a model built for an existing drawing counts as fully placed
		/// until a caller sets another state.
		/// </summary>
		public ThreePointsPlacementState PlacementState { get; set; } = ThreePointsPlacementState.Finished;
		public int OpacityPercent { get; set; }
		public string InstanceId { get; }
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciExpansion;
		public Bounds RenderingBounds => Levels.Select(l => l.LineShape.Boundary).Concat(new[] { FrameShape.Boundary }).Combine();
		public Bounds TapBounds => FrameShape.Boundary;
		public IShape SelectedShape { get; private set; }
		public bool IsLocked { get; set; }

		public void Select(SelectedShape selectedShape)
		{
			SelectedShape = null;
			FrameShape.ADotShape.IsSelected = false;
			FrameShape.BDotShape.IsSelected = false;
			FrameShape.CDotShape.IsSelected = false;
			FrameShape.IsSelected = false;
			// Any other selection, null included, leaves every part unselected because all flags
			// were cleared above.
			if (selectedShape is SelectedFibonacciExpansion selectedFibonacciExpansion)
			{
				SelectedShape = selectedFibonacciExpansion.Value switch
				{
					FibonacciExpansionSelectedShape.A => FrameShape.ADotShape,
					FibonacciExpansionSelectedShape.B => FrameShape.BDotShape,
					FibonacciExpansionSelectedShape.C => FrameShape.CDotShape,
					FibonacciExpansionSelectedShape.Frame => FrameShape,
					_ => throw new ArgumentOutOfRangeException()
				};
				SelectedShape.IsSelected = true;
			}
		}
	}
}
