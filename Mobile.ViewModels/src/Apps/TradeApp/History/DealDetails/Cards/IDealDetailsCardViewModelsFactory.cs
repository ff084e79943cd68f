/*
 * Creates the deal details cards from a deal, with one method for each card property of
 * IDealDetailsViewModel. The price, info and closing cards also take the deal offsets, and the
 * price card also takes optional opposite entry and closing prices.
 */
using JetBrains.Annotations;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards
{
    public interface IDealDetailsCardViewModelsFactory
    {
        IDealDetailsSymbolCardViewModel CreateSymbolCard(IDeal deal);
        IDealDetailsVolumeCardViewModel CreateVolumeCard(IDeal deal);
        /// <summary>
        /// Both opposite prices are decimal?, so the price card must accept null for either one.
        /// </summary>
        IDealDetailsPriceCardViewModel CreatePriceCard(IDeal deal, IDealOffsets dealOffsets, decimal? oppositeEntryPrice, decimal? oppositeClosingPrice);
        IDealDetailsInfoCardViewModel CreateInfoCard(IDeal deal, IDealOffsets dealOffsets);
        IDealDetailsTimeCardViewModel CreateTimeCard(IDeal deal);
        IDealDetailsResultsAndFeeCardViewModel CreateResultsCard(IDeal deal);
        /// <summary>
        /// The total and closing cards come from the Apps History namespaces; the other six card
        /// types come from Mobile.ViewModels.DealDetails.
        /// </summary>
        IDealDetailsTotalCardViewModel CreateTotalCard(IDeal deal);
        IDealDetailsClosingDealMapCardViewModel CreateClosingDealCard(IDeal deal, IDealOffsets dealOffsets);
    }
}
