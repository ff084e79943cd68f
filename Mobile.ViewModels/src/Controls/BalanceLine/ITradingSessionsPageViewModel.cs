/*
 * Trading sessions page: a prefix, the session names, time text and a credit element named for
 * iOS.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface ITradingSessionsPageViewModel : IBalanceLinePageViewModel
	{
		string TradingSessionsPrefix { get; }
		string TradingSessions { get; }
		string Time { get; }
		ICreditPageElementViewModel CreditPageElementViewModelForIOS { get; }
	}
}
