/*
 * Limit order tab that adds an entry price input and an expiry input to the common tab.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    public interface INewLimitPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }
}
