/*
 * Quick trade settings tab that also exposes a market range view model.
 */
namespace Mobile.ViewModels.Settings.QuickTrade
{
	public interface IGenericQuickTradeSettingsTabViewModel : IQuickTradeSettingsTabViewModel
	{
		IQuickTradeMarketRangeViewModel MarketRangeViewModel { get; }
	}
}
