using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Repositories.Symbols
{
    /// <summary>
    /// Lookups by id and by name: symbols already in storage are returned from there, the rest
    /// are loaded (sharing a request still pending for the same key).
    /// </summary>
    public sealed partial class SymbolRepository
    {
        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken)
        {
            // A name that is not found is an invalid symbol, as for aliases.
            return GetSymbols(new[] { symbolName }, _loadedSymbolStorage.TryGetLoadedSymbolByName,
                    names => _symbolByNameLoader.GetOrLoadSymbols(names), symbol => symbol.Name, cancellationToken)
                .ConvertResult(
                    result => result.SymbolModels.FirstOrDefault() is ISymbol symbol
                        ? GetSymbolModelPromiseResult.CreateSuccess(symbol)
                        : GetSymbolModelPromiseResult.CreateFailed(GetSymbolError.InvalidSymbolId),
                    result => GetSymbolModelPromiseResult.CreateFailed(result.Error ?? GetSymbolError.InvalidSymbolId));
        }

        public async Task<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IReadOnlyCollection<string> symbolNames,
            IPublicCancellationToken cancellationToken)
        {
            return await GetSymbols(symbolNames, _loadedSymbolStorage.TryGetLoadedSymbolByName,
                names => _symbolByNameLoader.GetOrLoadSymbols(names), symbol => symbol.Name, cancellationToken);
        }

        // The storage is indexed by id and name only, so an alias lookup goes to its loader, which
        // shares a pending request for the same alias.
        public IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string autochartistAlias, IPublicCancellationToken cancellationToken)
        {
            return GetSymbolByAlias(autochartistAlias, alias => null, aliases => _symbolByAutochartistAliasLoader.GetOrLoadSymbols(aliases),
                symbol => symbol.AutochartistAlias, cancellationToken);
        }

        public IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string tradingCentralAlias, IPublicCancellationToken cancellationToken)
        {
            return GetSymbolByAlias(tradingCentralAlias, alias => null, aliases => _symbolByTradingCentralLoader.GetOrLoadSymbols(aliases),
                symbol => symbol.TradingCentralAlias, cancellationToken);
        }

        public IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds,
            IPublicCancellationToken cancellationToken)
        {
            return GetSymbols(symbolIds, id => _loadedSymbolStorage.TryGetLoadedSymbolById(id),
                ids => _symbolByIdLoader.GetOrLoadSymbols(ids), symbol => symbol.Id, cancellationToken);
        }
    }
}
