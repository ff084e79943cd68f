/*
 * Asynchronously returns one enabled symbol or all enabled symbols, and both calls can be
 * canceled. It also exposes a SymbolsUpdated event that observers can subscribe to.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    public interface IAllSymbolRepository
    {
        Task<ISymbol> GetAnyEnabledSymbolAsync(IPublicCancellationToken cancellationToken);

        Task<IReadOnlyCollection<ISymbol>> GetAllEnabledSymbolsAsync(IPublicCancellationToken cancellationToken);

        event Action SymbolsUpdated;
    }
}
