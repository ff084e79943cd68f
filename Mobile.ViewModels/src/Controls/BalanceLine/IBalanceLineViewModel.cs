/*
 * Balance line view model: one page view model for each of the five BalanceLineState pages,
 * commands for the next and previous page, two visibility flags, the current state, and integer
 * tab count and selected tab index.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineViewModel : IViewModel
	{
		IBalancePageViewModel BalancePageViewModel { get; }
		IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }
		IFreeMarginPageViewModel FreeMarginPageViewModel { get; }
		ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }
		IBonusesPageViewModel BonusesPageViewModel { get; }
		IMobileCommand SwitchToNextPageCommand { get; }
		IMobileCommand SwitchToPreviousPageCommand { get; }
		bool IsVisible { get; }
		bool IsVisibleOnMainMenu { get; }
		BalanceLineState State { get; }
		int TabsCount { get; }
		int SelectedTabIndex { get; }
	}
}
