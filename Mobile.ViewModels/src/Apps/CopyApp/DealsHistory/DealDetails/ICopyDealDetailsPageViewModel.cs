/*
 * Page contract for a copied deal's details: a loading flag plus one property for each card,
 * matching the six cards the card factory creates. The volume card is the copy-specific type and
 * the rest come from the shared deal-details view models.
 */
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails
{
	public interface ICopyDealDetailsPageViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
	{
		bool IsLoading { get; }

		IDealDetailsSymbolCardViewModel SymbolCardViewModel { get; }

		ICopyDealDetailsVolumeCardViewModel VolumeCardViewModel { get; }

		IDealDetailsPriceCardViewModel PriceCardViewModel { get; }

		IDealDetailsInfoCardViewModel InfoCardViewModel { get; }

		IDealDetailsTimeCardViewModel TimeCardViewModel { get; }

		IDealDetailsResultsAndFeeCardViewModel ResultsAndFeeCardViewModel { get; }
	}
}
