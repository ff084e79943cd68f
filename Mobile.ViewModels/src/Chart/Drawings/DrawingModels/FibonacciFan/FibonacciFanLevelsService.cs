/*
 * Keeps a fan drawing's level lines in step with its pivot line. UpdateRenderingModel replaces
 * both level arrays from the drawing's current level lists, then AdjustLevels lays every line out
 * from the pivot line and refreshes its title. AdjustLevels alone is enough when only the pivot
 * moved and the level set is unchanged.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
	/// <summary>
	/// Builds one fan line per price and per time level of the drawing and keeps them on the pivot
	/// line; each fan line runs on past its level point.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciFanLevelsService))]
	public sealed class FibonacciFanLevelsService : IFibonacciFanLevelsService
	{
		private readonly IFibonacciFanLevelCoordinatesCalculator _coordinatesCalculator;
		private readonly IFibonacciFanLevelTextAdjustingService _textAdjustingService;
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;

		public FibonacciFanLevelsService(IFibonacciFanLevelCoordinatesCalculator coordinatesCalculator,
			IFibonacciFanLevelTextAdjustingService textAdjustingService, IIsLineTappedService isLineTappedService,
			ILineParametersFactory lineParametersFactory)
		{
			_coordinatesCalculator = coordinatesCalculator;
			_textAdjustingService = textAdjustingService;
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public void UpdateRenderingModel(IFibonacciFanRenderingModel renderingModel, IUIThreadFibonacciFan sourceDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// A null level list yields an empty array rather than an error. Price levels take the
			// drawing's ShowPrices flag, and time levels never show a price.
			renderingModel.PriceLevels = (sourceDrawing.PriceLevels ?? new UIThreadDrawingLevel[0])
				.Select(level => CreateLevel(level, sourceDrawing.ShowPrices)).ToArray();
			renderingModel.TimeLevels = (sourceDrawing.TimeLevels ?? new UIThreadDrawingLevel[0])
				.Select(level => CreateLevel(level, false)).ToArray();
			AdjustLevels(renderingModel, uiThreadTransformationsProvider);
		}

		public void AdjustLevels(IFibonacciFanRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var pivotLine = renderingModel.PivotLineModel.LineShape;
			foreach (var level in renderingModel.PriceLevels)
			{
				SetLine(level.LineShape, _coordinatesCalculator.CalculateForPriceLevel(pivotLine, level.Percentage));
				_textAdjustingService.AdjustPriceLevelText(level, level.ShowPrice, renderingModel.ThreadSafeSymbol, uiThreadTransformationsProvider);
			}
			foreach (var level in renderingModel.TimeLevels)
			{
				SetLine(level.LineShape, _coordinatesCalculator.CalculateForTimeLevel(pivotLine, level.Percentage));
				_textAdjustingService.AdjustTimeLevelText(level);
			}
		}

		/// <summary>
		/// New levels start with both line ends and the text at default coordinates and empty text,
		/// and stay there until AdjustLevels runs. The title takes the colour of the level's line
		/// parameters.
		/// </summary>
		private ILevelRenderingModel CreateLevel(UIThreadDrawingLevel level, bool showPrice)
		{
			var lineParameters = _lineParametersFactory.CreateFromDrawingLevel(level);
			return new LevelRenderingModel(
				new LineShape(default(PixelCoordinates), default(PixelCoordinates), ShapeMovingInteractionKind.None, _isLineTappedService, lineParameters),
				new TextShape(default(PixelCoordinates), string.Empty, lineParameters.Argb, TextShapeVerticalAlignment.Center,
					TextShapeHorizontalAlignment.Left),
				level.Percentage, showPrice);
		}

		/// <summary>
		/// Extends the fan line past its end: to the right when the end is at or right of the
		/// start, and to the left otherwise. For example, start x 100 and end x 80 gives a left
		/// extension, and equal x values extend right.
		/// </summary>
		private static void SetLine(ILineShape lineShape, (PixelCoordinates, PixelCoordinates) points)
		{
			var (start, end) = points;
			lineShape.StartPixelCoordinates = start;
			lineShape.EndPixelCoordinates = end;
			lineShape.ExtendInfinitelyToRight = end.X >= start.X;
			lineShape.ExtendInfinitelyToLeft = end.X < start.X;
		}
	}
}
