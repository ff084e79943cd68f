/*
 * Stores favorite chart frame periods as repository items, with calls that add or remove a single
 * period.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Chart
{
    public interface IFavoriteChartFramePeriodPersistenceService
    {
        IRepositoryItems<ChartFramePeriod> Items { get; }

        void AddFavorite( ChartFramePeriod chartFramePeriod );

        void RemoveFavorite( ChartFramePeriod chartFramePeriod );
    }
}
