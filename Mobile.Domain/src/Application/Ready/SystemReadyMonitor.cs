using Mobile.Domain.Connection;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Application.Ready
{
    /// <summary>
    /// The system is ready while the trading server connection is authenticated and the symbols are loaded:
    /// only then can domain objects (positions, orders, deals) be loaded and translated.
    /// </summary>
    public sealed class SystemReadyMonitor : ReadyStatusWrapper, ISystemReadyMonitor
    {
        public SystemReadyMonitor(IServerConnectionStatusProvider serverConnectionStatusProvider, ILoadedSymbolStorage loadedSymbolStorage)
            : base(serverConnectionStatusProvider, loadedSymbolStorage)
        {
        }
    }
}
