/*
 * Protection view model factory base narrowed to pending order protections, as its own type.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    public interface IChartPendingOrderProtectionViewModelFactory : IChartProtectionViewModelFactoryBase<IPendingOrderProtection>
    {
    }
}
