/*
 * Disposable chart trade view model for an order prototype, typed on the pending order entry
 * price.
 */
using System;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IChartPendingOrderPrototypeViewModel : IChartTradeViewModel<IPendingOrderEntryPriceViewModel, IOrder>, IDisposable
    {
    }
}
