/*
 * Creates an order validity value source from an order and a validatable entry-price value source.
 */
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IOrderIsValidValueSourceFactory
	{
		IOrderIsValidValueSource Create(IOrder order, IEntryPriceValidatableValueSource entryPriceValidatableValueSource);
	}
}
