/*
 * Builds each detail card for a copied deal. The symbol, volume, price, info and time cards are
 * built from the deal alone, while the results-and-fee card also takes the provider's currency
 * info. Only the volume card has a copy-specific type; the other cards use the shared deal-details
 * card view models, so their layouts are common to both kinds of deal.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards
{
	public interface ICopyDealDetailsCardViewModelsFactory
	{
		IDealDetailsSymbolCardViewModel CreateSymbolCard(ICopyDeal deal);

		ICopyDealDetailsVolumeCardViewModel CreateVolumeCard(ICopyDeal deal);

		IDealDetailsPriceCardViewModel CreatePriceCard(ICopyDeal deal);

		IDealDetailsInfoCardViewModel CreateInfoCard(ICopyDeal deal);

		IDealDetailsTimeCardViewModel CreateTimeCard(ICopyDeal deal);

		IDealDetailsResultsAndFeeCardViewModel CreateResultsCard(ICopyDeal deal, IAssetInfo providerCurrencyInfo);
	}
}
