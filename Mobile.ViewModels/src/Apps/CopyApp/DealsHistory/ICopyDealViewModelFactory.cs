/*
 * Wraps a historical copy deal in a row view model together with the strategy provider's deposit
 * currency info.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
	public interface ICopyDealViewModelFactory
	{
		ICopyDealViewModel Create(ICopyDeal historicalTrade, IAssetInfo strategyProviderDepositCurrencyInfo);
	}
}
