/*
 * Empty interface giving a boolean value source its own type.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IOrderIsValidValueSource : IValueSourcePerDependency<bool>
    {
    }
}
