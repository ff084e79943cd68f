/*
 * Maps FavoritePeriods as a collection under the key "FavoritePeriods", reading it through the
 * getter and writing it back by replacing the array.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Chart
{
    public class FavoriteChartFramePeriodsMementoMap : ClassMap<FavoriteChartFramePeriodsMemento>
    {
        public FavoriteChartFramePeriodsMementoMap()
        {
            MapAsCollection<ChartFramePeriodMemento[]>("FavoritePeriods", m => m.FavoritePeriods,
                (t, value) => t.FavoritePeriods = value);
        }
    }
}
