/*
 * Places and fills a fan level's title once its line has been laid out. The text is pinned to the
 * line's end point and its visibility follows the level. For price levels the price is read back
 * from the end point's pixel height, so this must run after the line's end is set.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
	/// <summary>
	/// A level's title sits at the point the level passes through; a price level can add the price
	/// of that point.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFibonacciFanLevelTextAdjustingService))]
	public sealed class FibonacciFanLevelTextAdjustingService : IFibonacciFanLevelTextAdjustingService
	{
		private readonly IFormatFibonacciTitleService _formatFibonacciTitleService;

		public FibonacciFanLevelTextAdjustingService(IFormatFibonacciTitleService formatFibonacciTitleService)
		{
			_formatFibonacciTitleService = formatFibonacciTitleService;
		}

		public void AdjustPriceLevelText(ILevelRenderingModel level, bool showPrice, IThreadSafeChartSymbol symbol,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var point = level.LineShape.EndPixelCoordinates;
			level.TextShape.PixelCoordinates = point;
			level.TextShape.Text = _formatFibonacciTitleService.Format(level.Percentage,
				uiThreadTransformationsProvider.GetPriceByPixel(point.Y), symbol, showPrice);
			level.TextShape.IsVisible = level.IsVisible;
		}

		public void AdjustTimeLevelText(ILevelRenderingModel level)
		{
			level.TextShape.PixelCoordinates = level.LineShape.EndPixelCoordinates;
			// Time levels carry only the formatted percentage, never a price.
			level.TextShape.Text = _formatFibonacciTitleService.Format(level.Percentage);
			level.TextShape.IsVisible = level.IsVisible;
		}
	}
}
