/*
 * Builds and positions the arc levels. UpdateRenderingModel replaces Levels with new arcs and
 * titles from the drawing's levels. Each arc is centered at the pivot end with radius 0 and the
 * drawing's opacity, and AdjustLevels then sets the radius and the side each arc opens to from the
 * current pivot. A title shows only its fraction; that text is set once at creation, and
 * AdjustLevels only moves the title.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc
{
	/// <summary>
	/// Each level is a half circle around the pivot line's end, with the level's share of the pivot
	/// line's length as radius, opening towards the line's start.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciArcLevelsService))]
	public sealed class FibonacciArcLevelsService : IFibonacciArcLevelsService
	{
		private readonly IFormatFibonacciTitleService _formatFibonacciTitleService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public FibonacciArcLevelsService(IFormatFibonacciTitleService formatFibonacciTitleService, ILineParametersFactory lineParametersFactory)
		{
			_formatFibonacciTitleService = formatFibonacciTitleService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IFibonacciArcRenderingModel renderingModel, IUIThreadFibonacciArc sourceDrawing)
		{
			var end = renderingModel.PivotLineModel.EndMarkerShape.PixelCoordinates;
			// A null level list gives an empty Levels array.
			renderingModel.Levels = (sourceDrawing.Levels ?? new UIThreadDrawingLevel[0])
				.Select(level =>
				{
					var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
					var arcShape = new ArcShape(end, 0d, true, lineParameters) { OpacityPercent = sourceDrawing.OpacityPercent };
					return (IArcRenderingModel)new ArcRenderingModel(arcShape,
						new TextShape(end, _formatFibonacciTitleService.Format(level.Percentage), lineParameters.Argb,
							TextShapeVerticalAlignment.Center, TextShapeHorizontalAlignment.Center),
						level.Percentage);
				})
				.ToArray();
			AdjustLevels(renderingModel);
		}

		public void AdjustLevels(IFibonacciArcRenderingModel renderingModel)
		{
			var start = renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates;
			var end = renderingModel.PivotLineModel.EndMarkerShape.PixelCoordinates;
			// This is the Euclidean pivot length. For example, a start of (0,0) and an end of
			// (30,40) give 50, so a level of 0.5 gets a radius of 25.
			var length = Math.Sqrt((end.X - start.X) * (end.X - start.X) + (end.Y - start.Y) * (end.Y - start.Y));
			// Screen Y grows downwards: a start above the end opens the arcs upwards.
			var towardsTop = start.Y <= end.Y;
			foreach (var level in renderingModel.Levels)
			{
				var radius = length * level.Percentage;
				level.ArcShape.PixelCoordinates = end;
				level.ArcShape.Radius = radius;
				level.ArcShape.PositiveHalf = towardsTop;
				// The title sits at the arc's apex. For example, an end of (100,200) with a radius
				// of 25 opening upwards puts the title at (100,175).
				level.TextShape.PixelCoordinates = new PixelCoordinates(end.X, towardsTop ? end.Y - radius : end.Y + radius);
				level.TextShape.IsVisible = level.IsVisible;
			}
		}
	}
}
