/*
 * Builds and positions the expansion level lines from the frame's three dots. UpdateRenderingModel
 * rebuilds Levels from the drawing's list with every shape at C, then calls AdjustLevels.
 * AdjustLevels places each level at Y = C.Y + (B.Y − A.Y) × fraction, running from C's X to the
 * right screen edge. Each title shows the fraction and the price at that Y, and is re-formatted on
 * every adjustment. Only vertical distances between the dots matter; the X values of A and B are
 * never read.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
	/// <summary>
	/// Each level projects the move from A to B from C: a horizontal line at C + (B - A) times the
	/// level, starting at C and running on to the right; its title sits at the start.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciExpansionLevelsService))]
	public sealed class FibonacciExpansionLevelsService : IFibonacciExpansionLevelsService
	{
		private readonly IFormatFibonacciTitleService _formatFibonacciTitleService;
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public FibonacciExpansionLevelsService(IFormatFibonacciTitleService formatFibonacciTitleService, IIsLineTappedService isLineTappedService,
			ILineParametersFactory lineParametersFactory)
		{
			_formatFibonacciTitleService = formatFibonacciTitleService;
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IFibonacciExpansionRenderingModel renderingModel, IUIThreadFibonacciExpansion sourceDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			var c = renderingModel.FrameShape.CDotShape.PixelCoordinates;
			// A null level list gives an empty Levels array.
			renderingModel.Levels = (sourceDrawing.Levels ?? new UIThreadDrawingLevel[0])
				.Select(level =>
				{
					var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
					// All shapes start at C and stay collapsed until AdjustLevels spreads them.
					return (ILevelRenderingModel)new LevelRenderingModel(
						new LineShape(c, c, ShapeMovingInteractionKind.None, _isLineTappedService, lineParameters, false, true),
						new TextShape(c, string.Empty, lineParameters.Argb, TextShapeVerticalAlignment.Above, TextShapeHorizontalAlignment.Left),
						level.Percentage, sourceDrawing.ShowPrices);
				})
				.ToArray();
			AdjustLevels(renderingModel, uiThreadTransformationsProvider, screenBounds);
		}

		public void AdjustLevels(IFibonacciExpansionRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider,
			Bounds screenBounds)
		{
			var a = renderingModel.FrameShape.ADotShape.PixelCoordinates;
			var b = renderingModel.FrameShape.BDotShape.PixelCoordinates;
			var c = renderingModel.FrameShape.CDotShape.PixelCoordinates;
			// The right end is kept at least one pixel past C. For example, a screen right of 800
			// and a C.X of 900 give 901, so the line never has zero or negative length.
			var right = Math.Max(screenBounds.Right, c.X + 1);
			foreach (var level in renderingModel.Levels)
			{
				// For example, an A.Y of 300, a B.Y of 200, a C.Y of 250 and a level of 1.618 give
				// 250 − 100 × 1.618 = 88.2. Level 0 always lies on C.
				var y = c.Y + (b.Y - a.Y) * level.Percentage;
				level.LineShape.StartPixelCoordinates = new PixelCoordinates(c.X, y);
				level.LineShape.EndPixelCoordinates = new PixelCoordinates(right, y);
				level.TextShape.PixelCoordinates = level.LineShape.StartPixelCoordinates;
				level.TextShape.Text = _formatFibonacciTitleService.Format(level.Percentage, uiThreadTransformationsProvider.GetPriceByPixel(y),
					renderingModel.ThreadSafeSymbol, level.ShowPrice);
				// Only the title's visibility follows IsVisible.
				level.TextShape.IsVisible = level.IsVisible;
			}
		}
	}
}
