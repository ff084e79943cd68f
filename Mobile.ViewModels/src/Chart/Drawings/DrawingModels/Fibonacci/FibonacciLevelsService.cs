/*
 * Builds and lays out the retracement level lines and their titles. UpdateRenderingModel replaces
 * Levels with fresh shapes from the drawing's level list, all collapsed at the pivot start, and
 * then calls AdjustLevels. AdjustLevels positions the shapes from the pivot line's current ends,
 * and can be called on its own when the pivot moves but the level set is unchanged. Each title
 * combines the level's fraction with the price that the transformations provider gives for the
 * level's Y.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
	/// <summary>
	/// Retracement levels: horizontal lines at the end's price moved back towards the start's price
	/// by the level's share (0 at the end, 1 at the start). They start at the pivot line's left end
	/// and are FibonacciRetracementConstants.WidthRation times as wide as the pivot line.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciLevelsService))]
	public sealed class FibonacciLevelsService : IFibonacciLevelsService
	{
		private readonly IFormatFibonacciTitleService _formatFibonacciTitleService;
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public FibonacciLevelsService(IFormatFibonacciTitleService formatFibonacciTitleService, IIsLineTappedService isLineTappedService,
			ILineParametersFactory lineParametersFactory)
		{
			_formatFibonacciTitleService = formatFibonacciTitleService;
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement sourceDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var start = renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates;
			// A null level list is treated as empty, which gives an empty Levels array.
			renderingModel.Levels = (sourceDrawing.Levels ?? new UIThreadDrawingLevel[0])
				.Select(level =>
				{
					var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
					// Level lines are created with no moving interaction, and their titles start
					// with empty text; AdjustLevels sets the real text and positions.
					return (ILevelRenderingModel)new LevelRenderingModel(
						new LineShape(start, start, ShapeMovingInteractionKind.None, _isLineTappedService, lineParameters),
						new TextShape(start, string.Empty, lineParameters.Argb, TextShapeVerticalAlignment.Above, TextShapeHorizontalAlignment.Left),
						level.Percentage, sourceDrawing.ShowPrices);
				})
				.ToArray();
			AdjustLevels(renderingModel, uiThreadTransformationsProvider);
		}

		public void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var start = renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates;
			var end = renderingModel.PivotLineModel.EndMarkerShape.PixelCoordinates;
			// Taking the smaller X lets the lines start at the leftmost pivot end even when the
			// pivot is drawn from right to left.
			var left = Math.Min(start.X, end.X);
			// For example, a start X of 200 and an end X of 100 give left = 100 and right = 100 +
			// 100 × WidthRation.
			var right = left + Math.Abs(end.X - start.X) * FibonacciRetracementConstants.WidthRation;
			foreach (var level in renderingModel.Levels)
			{
				// For example, an end Y of 300, a start Y of 100 and a level of 0.382 give 300 −
				// 200 × 0.382 = 223.6. A fraction of 0 lands on the end, 1 lands on the start, and
				// values above 1 go past the start.
				var y = end.Y + (start.Y - end.Y) * level.Percentage;
				level.LineShape.StartPixelCoordinates = new PixelCoordinates(left, y);
				level.LineShape.EndPixelCoordinates = new PixelCoordinates(right, y);
				level.TextShape.PixelCoordinates = level.LineShape.StartPixelCoordinates;
				// The price is read back from the pixel Y on every adjustment, so titles track
				// both moves and scale changes.
				level.TextShape.Text = _formatFibonacciTitleService.Format(level.Percentage, uiThreadTransformationsProvider.GetPriceByPixel(y),
					renderingModel.ThreadSafeSymbol, level.ShowPrice);
				// Only the title's visibility follows IsVisible here; the line shape's visibility
				// is not set.
				level.TextShape.IsVisible = level.IsVisible;
			}
		}
	}
}
