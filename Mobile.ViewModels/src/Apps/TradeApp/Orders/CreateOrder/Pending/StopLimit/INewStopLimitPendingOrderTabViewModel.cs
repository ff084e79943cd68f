/*
 * Declares a stop limit pending order tab: an entry price, an expiry and a settable limit range.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        decimal LimitRange { get; set; }
    }
}
