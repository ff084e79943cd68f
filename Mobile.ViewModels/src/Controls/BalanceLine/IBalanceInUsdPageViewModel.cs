/*
 * Strings for the balance-in-USD page: balance, equity, gross profit and net profit, with a sign
 * for each profit.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceInUsdPageViewModel: IBalanceLinePageViewModel
	{
		string Balance { get; }
		string Equity { get; }
		string GrossProfit { get; }
		ProfitSign GrossProfitSign { get; }
		string NetProfit { get; }
		ProfitSign NetProfitSign { get; }
	}
}
