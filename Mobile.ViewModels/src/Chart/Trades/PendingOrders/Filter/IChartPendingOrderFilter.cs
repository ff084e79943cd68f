/*
 * Combines the repository order filter with IDisposable, so holders can release its subscriptions.
 */
using System;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
    public interface IChartPendingOrderFilter : IRepositoryItemsFilter<IOrder>, IDisposable
    {
    }
}
