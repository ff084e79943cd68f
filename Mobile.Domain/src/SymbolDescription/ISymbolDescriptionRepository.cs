/*
 * A ready-status provider that fetches a symbol's description by id using a standard
 * CancellationToken.
 */
using Mobile.Domain.Application.Ready;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.SymbolDescription
{
    public interface ISymbolDescriptionRepository : IReadyStatusProvider
    {
        Task<GetSymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken);
    }
}
