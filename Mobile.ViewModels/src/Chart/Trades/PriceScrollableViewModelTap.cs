/*
 * Tap targets; Undefined is 0, which makes it the default value of the enum.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public enum PriceScrollableViewModelTap
	{
		Undefined = 0,
		TappedOnDetails = 1,
		TappedOnStopLossProtection = 2,
		TappedOnTakeProfitProtection = 3,
	}
}
