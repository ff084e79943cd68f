/*
 * Creates and positions the vertical lines of a Fibonacci time zones drawing. UpdateRenderingModel
 * rebuilds the level list from the drawing with formatted titles, then AdjustLevels sets each
 * line's x from the pivot markers' x positions.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones
{
	/// <summary>
	/// Each level is a vertical line from top to bottom at the pivot line's start plus the level
	/// times the pivot line's width; its title sits at the top.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciTimezonesLevelsService))]
	public sealed class FibonacciTimezonesLevelsService : IFibonacciTimezonesLevelsService
	{
		private readonly IFormatFibonacciTitleService _formatFibonacciTitleService;
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public FibonacciTimezonesLevelsService(IFormatFibonacciTitleService formatFibonacciTitleService, IIsLineTappedService isLineTappedService,
			ILineParametersFactory lineParametersFactory)
		{
			_formatFibonacciTitleService = formatFibonacciTitleService;
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IFibonacciTimezonesRenderingModel renderingModel, IUIThreadFibonacciTimezones sourceDrawing, double top,
			double bottom)
		{
			var start = renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates;
			// A null level list gives no levels. Every new line and title starts collapsed at the
			// pivot start until AdjustLevels places it.
			renderingModel.Levels = (sourceDrawing.Levels ?? new UIThreadDrawingLevel[0])
				.Select(level =>
				{
					var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
					return (IFibonacciTimezonesLevelRenderingModel)new FibonacciTimezonesLevelRenderingModel(
						new LineShape(start, start, ShapeMovingInteractionKind.None, _isLineTappedService, lineParameters),
						new TextShape(start, _formatFibonacciTitleService.Format(level.Percentage), lineParameters.Argb,
							TextShapeVerticalAlignment.Below, TextShapeHorizontalAlignment.Right),
						level.Percentage);
				})
				.ToArray();
			AdjustLevels(renderingModel, top, bottom);
		}

		public void AdjustLevels(IFibonacciTimezonesRenderingModel renderingModel, double top, double bottom)
		{
			var start = renderingModel.PivotLineModel.StartMarkerShape.PixelCoordinates;
			var end = renderingModel.PivotLineModel.EndMarkerShape.PixelCoordinates;
			foreach (var level in renderingModel.Levels)
			{
				// The level scales the pivot width: with start x 100, end x 300 and a percentage
				// of 2, the line sits at 100 + 200 × 2 = 500. An end left of the start moves
				// positive levels leftward.
				var x = start.X + (end.X - start.X) * level.Percentage;
				level.LineShape.StartPixelCoordinates = new PixelCoordinates(x, top);
				level.LineShape.EndPixelCoordinates = new PixelCoordinates(x, bottom);
				// Only the title position and visibility are refreshed here; the text itself is
				// set once at creation.
				level.TextShape.PixelCoordinates = new PixelCoordinates(x, top);
				level.TextShape.IsVisible = level.IsVisible;
			}
		}
	}
}
