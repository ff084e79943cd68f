/*
 * Gives the pending order entry price factory its own type, apart from the prototype one.
 */
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IOrderEntryPriceViewModelFactory : ITradeEntryPriceViewModelFactory<IOrder, IPendingOrderEntryPriceViewModel>
    {
    }
}
