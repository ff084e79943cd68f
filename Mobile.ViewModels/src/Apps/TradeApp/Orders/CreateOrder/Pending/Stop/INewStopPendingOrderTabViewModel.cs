/*
 * Declares a pending stop order tab that exposes an entry price editor and an expiry editor.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    public interface INewStopPendingOrderTabViewModel : INewOrderTabViewModel
    {
        IEntryPriceViewModel EntryPriceViewModel { get; }

        IPendingOrderExpiryViewModel ExpiryViewModel { get; }
    }
}
