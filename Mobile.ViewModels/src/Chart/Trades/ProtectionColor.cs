/*
 * Four color kinds; PositiveAccent is 0 and therefore the default value of the enum.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public enum ProtectionColor
	{
		PositiveAccent = 0,
		NegativeAccent = 1,
		Disabled = 2,
		ReadyToCreate = 3,
	}
}
