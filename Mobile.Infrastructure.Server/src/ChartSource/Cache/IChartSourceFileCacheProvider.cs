/*
 * File-based chart data store keyed by symbol and frame period. SaveAsync returns void, so callers
 * cannot await it. Delete takes only a symbol.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    public interface IChartSourceFileCacheProvider
    {
        IChartSourceData Load(string symbolName, ChartFramePeriod framePeriod);
        void SaveAsync(string symbolName, ChartFramePeriod framePeriod, IChartSourceData data);
        void Delete(string symbolName);
    }
}
