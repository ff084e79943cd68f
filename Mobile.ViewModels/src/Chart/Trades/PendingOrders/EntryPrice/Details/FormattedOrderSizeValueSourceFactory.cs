/*
 * One instance per process makes a new formatted order size source for each order, sharing one
 * formatted size source factory among them. Each result subscribes to its order, and disposing it
 * removes that subscription.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof(IFormattedOrderSizeValueSourceFactory))]
    public class FormattedOrderSizeValueSourceFactory : IFormattedOrderSizeValueSourceFactory
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;

        public FormattedOrderSizeValueSourceFactory(IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
        }

        public IValueSourcePerDependency<string> Create(IOrder order)
        {
            return new FormattedOrderSizeValueSource(order, _formattedSizeValueSourceFactory);
        }
    }
}
