/*
 * Chart protection view model factory bound to position protections.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public interface IChartPositionProtectionViewModelFactory : IChartProtectionViewModelFactoryBase<IPositionProtection>
    {
    }
}
