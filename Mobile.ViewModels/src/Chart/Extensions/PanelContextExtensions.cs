/*
 * Converts between panel pixels and chart points (date and price) using the panel's vertical
 * transformation and the chart's date-time transformation, and shifts a panel's price window.
 * Prices map through YTransformation, while dates go through the chart context's calculator, which
 * may fail to place a date on the pixel axis.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class PanelContextExtensions
	{
		/// <summary>
		/// Shifts the top price by deltaPrice while keeping PixelPrice, so the visible range moves
		/// without changing scale, and assigns the new transformation to the panel.
		/// </summary>
		public static void MoveByPrice(this IPanelContext panelContext, double deltaPrice)
		{
			var yTransformation = panelContext.YTransformation;

			var priceOnTop = yTransformation.PriceOnTop + deltaPrice;
			var pixelPrice = yTransformation.PixelPrice;
			var newYTransformation = new YTransformation(priceOnTop, pixelPrice);

			panelContext.YTransformation = newYTransformation;
		}
		
		private static PixelCoordinates? GetPixelCoordinates(this IPanelContext panelContext, System.DateTime dateTime, double price)
		{
			var yTransformation = panelContext.YTransformation;
			var dateTimeTransformation = panelContext.ChartContext.DateTimeTransformation;
			var dateTimeTransformationCalculator = panelContext.ChartContext.DateTimeTransformationCalculator;
			
			var y = yTransformation.GetPixelByPrice(price);
			var nullableX = dateTimeTransformationCalculator.GetAbsolutePixelByDateTime(
				dateTimeTransformation,
				dateTime);
			// A date the calculator cannot place gives no coordinates at all, even though y was
			// already computed.
			if (nullableX == null)
			{
				return null;
			}

			return new PixelCoordinates(nullableX.Value, y);
		}
		
		public static ChartPoint GetChartPoint(this IPanelContext panelContext, PixelCoordinates pixelCoordinates)
		{
			var yTransformation = panelContext.YTransformation;
			var dateTimeTransformation = panelContext.ChartContext.DateTimeTransformation;
			var dateTimeTransformationCalculator = panelContext.ChartContext.DateTimeTransformationCalculator;

			var price = yTransformation.GetPriceByPixel(pixelCoordinates.Y);
			
			return new ChartPoint(
				dateTimeTransformationCalculator.GetDateTimeByPixel(
					dateTimeTransformation,
					pixelCoordinates.X),
				price);
		}
		
		public static PixelCoordinates? GetPixelCoordinates(this IPanelContext panelContext, ChartPoint chartPoint)
		{
			return GetPixelCoordinates(panelContext, chartPoint.DateTime, chartPoint.Price);
		}
	}
}
