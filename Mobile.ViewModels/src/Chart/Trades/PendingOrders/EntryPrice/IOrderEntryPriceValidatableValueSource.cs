/*
 * Empty interface giving the order's validatable entry price source its own type.
 */
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice
{
    public interface IOrderEntryPriceValidatableValueSource : IEntryPriceValidatableValueSource
    {
    }
}
