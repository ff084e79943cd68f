/*
 * Binds PerPellaroMementoBase to RecentlyUsedIndicatorsMemento; it adds no members.
 */
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;

namespace Mobile.Infrastructure.Chart
{
    public class RecentlyUsedIndicatorsPerPellaroMemento : PerPellaroMementoBase<RecentlyUsedIndicatorsMemento>
    {
    }
}
