/*
 * Disposable chart trade view model for a pending order, typed on its entry price.
 */
using System;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IChartPendingOrderViewModel : IChartTradeViewModel<IPendingOrderEntryPriceViewModel, IOrder>, IDisposable
    {
    }
}
