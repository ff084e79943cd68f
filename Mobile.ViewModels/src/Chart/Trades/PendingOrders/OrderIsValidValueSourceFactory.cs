/*
 * Builds a new OrderIsValidValueSource on every call, with no caching. Each instance subscribes to
 * quote and override events, so the caller owns it and must dispose it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.Factory, ExportContracts.Chart, typeof(IOrderIsValidValueSourceFactory))]
    public class OrderIsValidValueSourceFactory : IOrderIsValidValueSourceFactory
    {
        public IOrderIsValidValueSource Create(IOrder order, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            return new OrderIsValidValueSource(order, entryPriceValidatableValueSource);
        }
    }
}
