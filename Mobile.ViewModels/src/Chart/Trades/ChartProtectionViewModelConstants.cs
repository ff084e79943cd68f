/*
 * Holds one integer constant, SingleClickMilliseconds, set to 80, for the chart protection view
 * model code.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public static class ChartProtectionViewModelConstants
	{
		public const int SingleClickMilliseconds = 80;
	}
}
