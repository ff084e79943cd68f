/*
 * Applies the per-Pellaro base map to the recently used indicators memento types, with no extra
 * mappings.
 */
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;

namespace Mobile.Infrastructure.Chart
{
    public class RecentlyUsedIndicatorsPerPellaroMementoMap : PerPellaroMementoBaseMap<RecentlyUsedIndicatorsPerPellaroMemento,
        RecentlyUsedIndicatorsMemento>
    {
    }
}
