/*
 * Immutable snapshot of readiness, reported under the fixed name "SymbolRepository" for
 * troubleshooting.
 */
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Server.Repositories.Symbols.Troubleshooting
{
    public class SymbolRepositoryState : IServiceState
    {
        public SymbolRepositoryState(bool isReady)
        {
            IsReady = isReady;
        }

        public string Name { get; } = "SymbolRepository";
        public bool IsReady { get; }
    }
}
