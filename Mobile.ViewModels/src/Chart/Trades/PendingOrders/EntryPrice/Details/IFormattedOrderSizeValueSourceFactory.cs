/*
 * Creates a string value source that holds an order's formatted size.
 */
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
	public interface IFormattedOrderSizeValueSourceFactory
	{
		IValueSourcePerDependency<string> Create(IOrder order);
	}
}
