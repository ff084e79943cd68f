/*
 * Strings for the balance page: balance, equity, gross profit and net profit with their signs,
 * plus a credit element named for Android.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalancePageViewModel: IBalanceLinePageViewModel
	{
		string Balance { get; }
		string Equity { get; }
		string GrossProfit { get; }
		ProfitSign GrossProfitSign { get; }
		string NetProfit { get; }
		ProfitSign NetProfitSign { get; }
		ICreditPageElementViewModel CreditPageElementViewModelForAndroid { get; }
	}
}
