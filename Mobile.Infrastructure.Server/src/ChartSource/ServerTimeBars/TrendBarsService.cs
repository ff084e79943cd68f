/*
 * Builds chart data from server bars and an optional cache. Without a cache, the server bars are
 * used alone; with one, the cached bars come first, the loaded bars follow in their given order,
 * and the combined result is frozen.
 */
using Mobile.Domain.ChartSource;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.ServerTimeBars
{
    public static class TrendBarsService
    {
        #region Methods

        public static TrendBarsSourceData Build(TrendBar[] loadedData, TrendBarsSourceData cachedData)
        {
            TrendBarsSourceData result;

            if (cachedData == null)
            {
                result = new TrendBarsSourceData(loadedData);
            }
            else
            {
                result = new TrendBarsSourceData(loadedData.Length + cachedData.Count);
                result.AddRange(cachedData);

                foreach (var trendbar in loadedData)
                {
                    result.Add(trendbar);
                }

                result.Freeze();
            }

            return result;
        }

        #endregion
    }
}
