/*
 * Binds PerPellaroMementoBase to the favorite periods memento; it adds no members.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Chart
{
    public class FavoriteChartFramePeriodsPerPellaroMemento : PerPellaroMementoBase<FavoriteChartFramePeriodsMemento>
    {
    }
}
