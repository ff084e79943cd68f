/*
 * Linear price-to-pixel mapping for a panel's vertical axis: pixel 0 is PriceOnTop, and each pixel
 * down lowers the price by PixelPrice. All constructor and method inputs go through
 * ValidateIsFinite. Example: with top 110 and pixel price 0.5, pixel 20 is price 100 and price 105
 * is pixel 10.
 */
namespace Mobile.ViewModels.Chart
{
	public readonly struct YTransformation : IYTransformation
	{
		public double PriceOnTop { get; }
		public double PixelPrice { get; }

		public YTransformation(double priceOnTop, double pixelPrice)
		{
			ChartPriceValidator.ValidateIsFinite(priceOnTop, nameof(priceOnTop));
			ChartPriceValidator.ValidateIsFinite(pixelPrice, nameof(pixelPrice));

			PriceOnTop = priceOnTop;
			PixelPrice = pixelPrice;
		}

		public static YTransformation Default()
		{
			return new YTransformation(1.0, 1.0);
		}

		public double GetPriceByPixel(double pixels)
		{
			ChartPriceValidator.ValidateIsFinite(pixels, nameof(pixels));
			return PriceOnTop - (pixels * PixelPrice);
		}

		public double GetPixelByPrice(double price)
		{
			ChartPriceValidator.ValidateIsFinite(price, nameof(price));

			// A zero PixelPrice maps every price to pixel 0 rather than dividing by zero.
			if (PixelPrice == 0d)
			{
				return 0;
			}

			return (PriceOnTop - price) / PixelPrice;
		}

		public double GetPriceDistanceFromPixelDistance(double pixelDifference)
		{
			ChartPriceValidator.ValidateIsFinite(pixelDifference, nameof(pixelDifference));

			return pixelDifference * PixelPrice;
		}
	}
}
