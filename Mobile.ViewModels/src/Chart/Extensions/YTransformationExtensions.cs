/*
 * Moves, scales and compares vertical price-to-pixel transformations, each defined by the price at
 * the top edge and PixelPrice. Moving and scaling build new YTransformation values rather than
 * changing the input.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class YTransformationExtensions
	{
		/// <summary>
		/// Точки <see cref="firstTransformation"/> и <see cref="secondTransformation"/> на высоте <see cref="height"/> пересекаются
		/// Или одна из них лежит между
		/// </summary>
		public static bool Crosses(this IYTransformation firstTransformation, IYTransformation secondTransformation, double height)
		{
			var firstTransformationPrice = firstTransformation.GetPriceByPixel(height);
			var secondTransformationPrice = secondTransformation.GetPriceByPixel(height);
			
			var firstPriceOnTop = firstTransformation.PriceOnTop;
			var secondPriceOnTop = secondTransformation.PriceOnTop;

			// Each transformation covers prices from its PriceOnTop to its price at height, and
			// the result is true when the two ranges overlap, touching included. Example: 100..90
			// and 95..80 overlap because 95 lies between 100 and 90.
			return secondPriceOnTop.IsBetween(firstPriceOnTop, firstTransformationPrice)
				|| secondTransformationPrice.IsBetween(firstPriceOnTop, firstTransformationPrice)
				|| firstPriceOnTop.IsBetween(secondPriceOnTop, secondTransformationPrice)
				|| firstTransformationPrice.IsBetween(secondPriceOnTop, secondTransformationPrice);
		}

		public static IYTransformation TryMoveByPrice(
			this IYTransformation yTransformation,
			double priceDifference)
		{
			ChartPriceValidator.ValidateIsFinite(priceDifference, nameof(priceDifference));
			
			var priceOnTop = yTransformation.PriceOnTop + priceDifference;
			var pixelPrice = yTransformation.PixelPrice;

			// может быть NaN, но не может быть Infinity
			if (double.IsNaN(priceOnTop) || double.IsNaN(pixelPrice))
			{
				// A NaN top price or scale returns the input instance itself rather than a new
				// transformation.
				return yTransformation;
			}
			
			return new YTransformation(priceOnTop, pixelPrice);
		}
		
		public static YTransformation MoveByPixels(this IYTransformation yTransformation, double pixelDifference)
		{
			ChartPriceValidator.ValidateIsFinite(pixelDifference, nameof(pixelDifference));

			// The transformation itself converts the pixel shift to a price shift; only the top
			// price moves, and the scale stays.
			var priceDifferenceFromPixelDistance = yTransformation.GetPriceDistanceFromPixelDistance(pixelDifference);
			
			return new YTransformation(
				priceOnTop: yTransformation.PriceOnTop + priceDifferenceFromPixelDistance,
				pixelPrice: yTransformation.PixelPrice);
		}
		
		public static YTransformation Scale(this IYTransformation yTransformation, double scaleFactor)
		{
			ChartPriceValidator.ValidateIsFinite(scaleFactor, nameof(scaleFactor));

			if (scaleFactor == 0.0)
			{
				_logger.Error("CTXM-10992 scaleFactor is 0");
			}

			// Scaling divides PixelPrice by the factor and keeps PriceOnTop, so the top edge stays
			// fixed: a factor of 2 halves PixelPrice, and 0.5 doubles it.
			var pixelPrice = yTransformation.PixelPrice / scaleFactor;
				
			return new YTransformation(yTransformation.PriceOnTop, pixelPrice);
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(YTransformationExtensions));
	}
}
