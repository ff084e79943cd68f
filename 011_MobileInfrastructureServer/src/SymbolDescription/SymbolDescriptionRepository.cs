using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.SymbolDescription;

namespace Mobile.Infrastructure.Server.SymbolDescription
{
    /// <summary>
    /// No symbol-description request is in the protocol, so a symbol has no description.
    /// </summary>
    public class SymbolDescriptionRepository : ReadyStatusProviderBase, ISymbolDescriptionRepository
    {
        public SymbolDescriptionRepository()
        {
            IsReady = true;
        }

        public Task<GetSymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken)
        {
            return Task.FromResult(new GetSymbolDescriptionResult(null));
        }
    }
}
