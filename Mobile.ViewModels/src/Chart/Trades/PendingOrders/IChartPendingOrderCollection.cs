/*
 * Disposable collection on the chart side that exposes pending orders as repository items.
 */
using System;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IChartPendingOrderCollection : IDisposable
	{
		IRepositoryItems<IOrder> Items { get; }
	}
}
