/*
 * Five pages; with no explicit values, the members run 0–4 in order.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public enum BalanceLineState
	{
		BalancePage,
		BalanceInUsdPage,
		FreeMarginPage,
		BonusesPage,
		TradingSessionsPage
	}
}
