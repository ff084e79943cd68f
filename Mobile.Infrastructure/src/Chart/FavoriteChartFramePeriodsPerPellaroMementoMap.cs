/*
 * Applies the per-Pellaro base map to the favorite periods memento types, with no extra mappings.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Chart
{
    public class FavoriteChartFramePeriodsPerPellaroMementoMap : PerPellaroMementoBaseMap<FavoriteChartFramePeriodsPerPellaroMemento,
        FavoriteChartFramePeriodsMemento>
    {
    }
}
