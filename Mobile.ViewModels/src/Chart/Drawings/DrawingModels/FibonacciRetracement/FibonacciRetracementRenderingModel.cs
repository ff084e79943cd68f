/*
 * Rendering state of a Fibonacci retracement: the pivot line from the shared base plus a settable
 * array of level lines. Rendering bounds unite every level line with the pivot line, so the pivot
 * line counts even when there are no levels.
 */
using System;
using System.Linq;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement
{
	public sealed class FibonacciRetracementRenderingModel : PivotLineRenderingModelBase, IFibonacciRetracementRenderingModel
	{
		public FibonacciRetracementRenderingModel(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
			: base(instanceId, pivotLineModel, threadSafeSymbol)
		{
		}

		public ILevelRenderingModel[] Levels { get; set; } = Array.Empty<ILevelRenderingModel>();
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciRetracement;
		public Bounds RenderingBounds => Levels.Select(l => l.LineShape.Boundary).Concat(new[] { PivotLineModel.LineShape.Boundary }).Combine();

		protected override BeamSelectedShape? GetSelectedPart(SelectedShape selectedShape)
		{
			// Returns null when the selection belongs to another drawing kind or is null.
			return (selectedShape as SelectedFibonacciRetracement)?.Value;
		}
	}
}
