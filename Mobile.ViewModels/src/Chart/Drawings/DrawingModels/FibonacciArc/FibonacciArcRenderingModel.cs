/*
 * Rendering model for Fibonacci arcs, built on the pivot-line base. Levels start empty until the
 * levels service fills them. The rendering bounds combine every arc's boundary with the pivot
 * line's and are recomputed on each read. Selection recognises only SelectedFibonacciArc.
 */
using System;
using System.Linq;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc
{
	public sealed class FibonacciArcRenderingModel : PivotLineRenderingModelBase, IFibonacciArcRenderingModel
	{
		public FibonacciArcRenderingModel(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
			: base(instanceId, pivotLineModel, threadSafeSymbol)
		{
		}

		public IArcRenderingModel[] Levels { get; set; } = Array.Empty<IArcRenderingModel>();
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciArc;
		/// <summary>
		/// The pivot line is always included, so the bounds are defined even when there are no
		/// levels.
		/// </summary>
		public Bounds RenderingBounds => Levels.Select(l => l.ArcShape.Boundary).Concat(new[] { PivotLineModel.LineShape.Boundary }).Combine();

		protected override BeamSelectedShape? GetSelectedPart(SelectedShape selectedShape)
		{
			// Any other selection type yields null.
			return (selectedShape as SelectedFibonacciArc)?.Value;
		}
	}

	/// <summary>
	/// One arc level: the arc, its title and its fixed fraction, starting visible.
	/// </summary>
	public sealed class ArcRenderingModel : IArcRenderingModel
	{
		public ArcRenderingModel(IArcShape arcShape, ITextShape textShape, double percentage)
		{
			ArcShape = arcShape;
			TextShape = textShape;
			Percentage = percentage;
			IsVisible = true;
		}

		public IArcShape ArcShape { get; }
		public ITextShape TextShape { get; }
		public double Percentage { get; }
		public bool IsVisible { get; set; }
	}
}
