/*
 * Integer multipliers for bar width, bar spacing and wick width in the closing-deal chart.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
	public class ClosingDealChartConstants
	{
		public const int BarWidthMultiplier = 10;
		public const int DistanceBetweenBarsMultiplier = 5;
		public const int WickWidthMultiplier = 1;
	}
}
