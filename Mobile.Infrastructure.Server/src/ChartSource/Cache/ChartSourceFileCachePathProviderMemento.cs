using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.ChartSource.Cache
{
    /// <summary>
    /// The cache folder name given to each symbol name, so that a symbol name never has to be a
    /// valid file name.
    /// </summary>
    public class ChartSourceFileCachePathProviderMemento : IRootMemento
    {
        public Dictionary<string, string> SymbolFolderNames { get; set; } = new Dictionary<string, string>();
    }
}
