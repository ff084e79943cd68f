/*
 * Rendering state of a Fibonacci time zones drawing and of one of its level lines. The drawing
 * model adds level lines to the shared pivot-line base, and its bounds unite every level line with
 * the pivot line. Each level model holds its line, title and fraction, and starts visible.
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

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones
{
	public sealed class FibonacciTimezonesRenderingModel : PivotLineRenderingModelBase, IFibonacciTimezonesRenderingModel
	{
		public FibonacciTimezonesRenderingModel(string instanceId, IThreePointsLineModel pivotLineModel, IThreadSafeChartSymbol threadSafeSymbol)
			: base(instanceId, pivotLineModel, threadSafeSymbol)
		{
		}

		public IFibonacciTimezonesLevelRenderingModel[] Levels { get; set; } = Array.Empty<IFibonacciTimezonesLevelRenderingModel>();
		public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciTimezones;
		public Bounds RenderingBounds => Levels.Select(l => l.LineShape.Boundary).Concat(new[] { PivotLineModel.LineShape.Boundary }).Combine();

		protected override BeamSelectedShape? GetSelectedPart(SelectedShape selectedShape)
		{
			// Returns null for a selection of any other drawing kind or for no selection.
			return (selectedShape as SelectedFibonacciTimezones)?.Value;
		}
	}

	public sealed class FibonacciTimezonesLevelRenderingModel : IFibonacciTimezonesLevelRenderingModel
	{
		public FibonacciTimezonesLevelRenderingModel(ILineShape lineShape, ITextShape textShape, double percentage)
		{
			LineShape = lineShape;
			TextShape = textShape;
			Percentage = percentage;
			// New levels start visible; the levels service copies this flag to the title on each
			// adjustment.
			IsVisible = true;
		}

		public ILineShape LineShape { get; }
		public ITextShape TextShape { get; }
		public double Percentage { get; }
		public bool IsVisible { get; set; }
	}
}
