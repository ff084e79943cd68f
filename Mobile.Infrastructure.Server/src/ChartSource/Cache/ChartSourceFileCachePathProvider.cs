/*
 * Maps each symbol name to a numbered folder under the trend bars cache folder and keeps the map
 * in a persisted memento. The lock covers both the lookup and the assignment, so two threads
 * asking for a new symbol cannot get the same number.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Server.Trendbars;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    /// <summary>
    /// A new symbol gets the next free number as its folder name; the map is saved at once, so a
    /// symbol keeps its folder across runs.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSourceFileCachePathProvider))]
    public sealed class ChartSourceFileCachePathProvider : IChartSourceFileCachePathProvider
    {
        private readonly ChartSourceFileCachePathProviderMemento _memento;
        private readonly IPersistenceService _persistenceService;
        private readonly ITrendBarsCachePathService _trendBarsCachePathService;
        private readonly object _sync = new object();

        public ChartSourceFileCachePathProvider(ChartSourceFileCachePathProviderMemento memento, IPersistenceService persistenceService,
            ITrendBarsCachePathService trendBarsCachePathService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
            _trendBarsCachePathService = trendBarsCachePathService;
        }

        public string GetSymbolFolderPath(string symbolName)
        {
            string folderName;

            lock (_sync)
            {
                if (!_memento.SymbolFolderNames.TryGetValue(symbolName, out folderName))
                {
                    // The next number is one more than the largest numeric folder name, and
                    // non-numeric names count as -1. For names 0, 1 and 3 it gives 4; for an empty
                    // map it gives 0.
                    var next = _memento.SymbolFolderNames.Values
                        .Select(name => int.TryParse(name, NumberStyles.None, CultureInfo.InvariantCulture, out var number) ? number : -1)
                        .DefaultIfEmpty(-1)
                        .Max() + 1;
                    folderName = next.ToString(CultureInfo.InvariantCulture);
                    _memento.SymbolFolderNames[symbolName] = folderName;
                    // The save is started and not awaited.
                    _persistenceService.SaveMementoByTypeAsync(typeof(ChartSourceFileCachePathProviderMemento));
                }
            }

            // Only the folder name is decided under the lock; the full path is built outside it.
            return Path.Combine(_trendBarsCachePathService.GetTrendBarsCacheFolder(), folderName);
        }
    }
}
