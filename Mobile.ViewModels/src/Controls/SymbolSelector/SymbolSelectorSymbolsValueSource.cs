/*
 * Produces the symbols offered by the symbol selector, recomputed asynchronously once at
 * construction and again whenever the watchlist repository or the all-symbol repository reports a
 * change. Watchlist symbols are used when any exist, otherwise all enabled symbols; workspace
 * symbols are merged in and the context's current symbol is appended if absent. Names the
 * workspace loader could not load are exposed through FailedSymbols, replaced with each new
 * result.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Watchlist;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    [Export(InstanceKind.SharedPerParentFork, typeof(ISymbolSelectorSymbolsValueSource))]
    public class SymbolSelectorSymbolsValueSource : AsynchronouslyUpdatedValueSource<IReadOnlyCollection<ISymbol>>,
        ISymbolSelectorSymbolsValueSource
    {
        private readonly IAllSymbolRepository _allSymbolRepository;
        private readonly IAllWatchlistSymbolRepository _allWatchlistSymbolRepository;
        private readonly ISymbolContext _symbolContext;
        private readonly IWorkspaceSymbolsLoader _workspaceSymbolsLoader;

        public SymbolSelectorSymbolsValueSource(ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IAllWatchlistSymbolRepository allWatchlistSymbolRepository, ISymbolContext symbolContext,
            IAllSymbolRepository allSymbolRepository, IWorkspaceSymbolsLoader workspaceSymbolsLoader) :
            base(singularAsyncOperationFactory)
        {
            _allWatchlistSymbolRepository = allWatchlistSymbolRepository;
            _symbolContext = symbolContext;
            _allSymbolRepository = allSymbolRepository;
            _workspaceSymbolsLoader = workspaceSymbolsLoader;

            // Either repository changing schedules a fresh UpdateValueAsync through the base
            // class.
            _allWatchlistSymbolRepository.Changed += RequestUpdate;
            _allSymbolRepository.SymbolsUpdated += RequestUpdate;
            RequestUpdate();
        }

        /// <summary>
        /// Starts empty so readers get an empty list before the first load finishes.
        /// </summary>
        public IReadOnlyCollection<string> FailedSymbols { get; private set; } = new List<string>();

        protected override async Task<IReadOnlyCollection<ISymbol>> UpdateValueAsync(IPublicCancellationToken cancellationToken)
        {
            var symbols = await _allWatchlistSymbolRepository.TryGetSymbolsAsync(cancellationToken);
            // An empty watchlist falls back to every enabled symbol.
            if (!symbols.Any())
            {
                symbols = await _allSymbolRepository.GetAllEnabledSymbolsAsync(cancellationToken);
            }

            var (workspaceSymbols, failedSymbols) = await _workspaceSymbolsLoader.LoadAsync(cancellationToken);
            // Union drops duplicates and the current symbol is added last if missing; watchlist A,
            // B with workspace B, C and current D gives A, B, C, D, which keeps the current
            // selection pickable.
            var result = symbols
                .Union(workspaceSymbols)
                .AppendIfNotContains(_symbolContext.Value)
                .ToList();

            // Set just before the result is returned, so it already matches the new symbol list
            // when that list is published.
            FailedSymbols = failedSymbols;
            return result;
        }

        public override void Dispose()
        {
            // Detaches the handlers after the base disposal.
            base.Dispose();
            _allWatchlistSymbolRepository.Changed -= RequestUpdate;
            _allSymbolRepository.SymbolsUpdated -= RequestUpdate;
        }
    }
}
