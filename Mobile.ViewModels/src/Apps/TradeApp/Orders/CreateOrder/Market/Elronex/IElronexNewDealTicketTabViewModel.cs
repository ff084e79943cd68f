/*
 * A variant of the market order tab that adds a settable market-order switch and two nullable VWAP
 * quote sources, one for bid and one for ask.
 */
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    public interface IElronexNewDealTicketTabViewModel : INewMarketOrderTabViewModelBase
    {
        bool IsMarketOrder { get; set; }
        IThreadSafeValueSourceViewModel<Quote?> VwapBidViewModel { get; }
        IThreadSafeValueSourceViewModel<Quote?> VwapAskViewModel { get; }
    }
}
