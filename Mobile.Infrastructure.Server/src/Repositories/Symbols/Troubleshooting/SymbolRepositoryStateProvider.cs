/*
 * Each call reads the repository's current IsReady into a new SymbolRepositoryState, so every
 * returned state is a point-in-time value that does not track later changes.
 */
using Mobile.Domain.Application;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.Symbols.Troubleshooting
{
    public class SymbolRepositoryStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ISymbolRepository _symbolRepository;

        public SymbolRepositoryStateProvider(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public IServiceState GetState()
        {
            return new SymbolRepositoryState(_symbolRepository.IsReady);
        }
    }
}
