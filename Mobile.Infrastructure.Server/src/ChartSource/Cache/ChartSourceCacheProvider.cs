/*
 * Serves chart data by symbol and period from a dictionary, falls back to the file cache on a
 * miss, and writes through to it on update.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    /// <summary>
    /// Keeps the data of each symbol and period in memory in front of the file cache: a load
    /// reads the file only once, an update writes both.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSourceCacheProvider))]
    public sealed class ChartSourceCacheProvider : IChartSourceCacheProvider
    {
        private readonly IChartSourceFileCacheProvider _fileCacheProvider;
        /// <summary>
        /// Keyed by symbol name and frame period, so a symbol has one entry for each period it has
        /// loaded.
        /// </summary>
        private readonly Dictionary<(string SymbolName, ChartFramePeriod FramePeriod), IChartSourceData> _cache =
            new Dictionary<(string, ChartFramePeriod), IChartSourceData>();

        public ChartSourceCacheProvider(IChartSourceFileCacheProvider fileCacheProvider)
        {
            _fileCacheProvider = fileCacheProvider;
        }

        public T LoadCache<T>(string symbolName, ChartFramePeriod framePeriod) where T : class, IChartSourceData
        {
            var key = (symbolName, framePeriod);

            if (!_cache.TryGetValue(key, out var data))
            {
                data = _fileCacheProvider.Load(symbolName, framePeriod);

                // A missing file is not remembered, so the next load for that key tries the file
                // again.
                if (data != null)
                {
                    _cache[key] = data;
                }
            }

            // A stored value of a type other than T comes back as null rather than throwing.
            return data as T;
        }

        public void UpdateCache<T>(string symbolName, ChartFramePeriod framePeriod, T data) where T : class, IChartSourceData
        {
            _cache[(symbolName, framePeriod)] = data;
            _fileCacheProvider.SaveAsync(symbolName, framePeriod, data);
        }

        public void CleanCache(string symbolName)
        {
            // Keys are copied to a list before removal because the dictionary cannot change while
            // it is enumerated.
            foreach (var key in _cache.Keys.Where(key => key.SymbolName == symbolName).ToList())
            {
                _cache.Remove(key);
            }

            _fileCacheProvider.Delete(symbolName);
        }
    }
}
