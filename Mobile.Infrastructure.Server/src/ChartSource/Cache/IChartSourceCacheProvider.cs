/*
 * Typed cache of chart data keyed by symbol and frame period. It offers load and update, plus a
 * clean operation that takes only a symbol and no period.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    public interface IChartSourceCacheProvider
    {
        T LoadCache<T>(string symbolName, ChartFramePeriod framePeriod) where T : class, IChartSourceData;

        void UpdateCache<T>(string symbolName, ChartFramePeriod framePeriod, T data) where T : class, IChartSourceData;

        void CleanCache(string symbolName);
    }
}
