/*
 * Chooses the symbol that a new symbol context is built for, and leaves building the context
 * itself to subclasses. CreateForSomeSymbolAsync looks up a requested name in the symbol
 * repository. When no name is given, or the lookup fails, it walks a fallback chain: the sorted
 * current watchlist items, then the current watchlist's symbol names, then the cloud watchlists
 * merged with popular markets, and finally any enabled symbol. Each step returns the first usable
 * symbol, and the next step runs only when the previous one gives null.
 * SymbolContextFactoryWithoutLifetimeScope builds a plain SymbolContext from the chosen symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain.Context
{
    public abstract class SymbolContextFactoryBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolContextFactoryBase");
        private readonly IAllSymbolRepository _allSymbolRepository;
        private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
        private readonly ISymbolRepository _symbolRepository;


        /// <summary>
        /// Turns the chosen symbol into a context; it is called once, at the end of
        /// CreateForSomeSymbolAsync.
        /// </summary>
        public abstract ISymbolContext CreateForSymbol(ISymbol symbolModel);
        
        protected SymbolContextFactoryBase(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
                                           ICurrentWatchlistRepository currentWatchlistRepository,
                                           ISymbolRepository symbolRepository,
                                           ICloudWatchlistRepository cloudWatchlistRepository,
                                           ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository,
                                           IAllSymbolRepository allSymbolRepository)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            _currentWatchlistRepository = currentWatchlistRepository;
            _symbolRepository = symbolRepository;
            _cloudWatchlistRepository = cloudWatchlistRepository;
            _lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
            _allSymbolRepository = allSymbolRepository;
        }

        /// <summary>
        /// A null or empty name skips the lookup and goes straight to the fallback chain. A name
        /// that does not resolve also ends in that chain, so an unknown name still yields a
        /// context.
        /// </summary>
        public async Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken publicCancellationToken)
        {
            ISymbol symbolModel;
            if (string.IsNullOrEmpty(desiredSymbolName))
            {
                symbolModel = await CalculateInitialSymbolModelAsync(publicCancellationToken);
            }
            else
            {
                symbolModel = await GetSymbolAsync(desiredSymbolName, publicCancellationToken);
            }

            return CreateForSymbol(symbolModel);
        }

        private async Task<ISymbol> GetSymbolAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            var result = await TryGetSymbolByNameAsync(symbolName, cancellationToken);
            if (result.Succeed)
            {
                return result.SymbolModel;
            }

            return await CalculateInitialSymbolModelAsync(cancellationToken);
        }

        /// <summary>
        /// ReadyAsync is awaited first so that GetSymbolModelByName runs against a repository that
        /// is ready.
        /// </summary>
        private async Task<GetSymbolModelPromiseResult> TryGetSymbolByNameAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            await _symbolRepository.ReadyAsync(cancellationToken);
            return await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
        }

        /// <summary>
        /// Order matters: the synchronous in-memory watchlist items are tried first, then sources
        /// that must be awaited, and the enabled-symbol catch-all comes last.
        /// </summary>
        private async Task<ISymbol> CalculateInitialSymbolModelAsync(IPublicCancellationToken cancellationToken)
        {
            var symbol = TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync();
            if (symbol != null)
            {
                return symbol;
            }

            symbol = await TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(cancellationToken);
            if (symbol != null)
            {
                return symbol;
            }

            symbol = await TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(cancellationToken);
            if (symbol != null)
            {
                return symbol;
            }

            symbol = await _allSymbolRepository.GetAnyEnabledSymbolAsync(cancellationToken);
            if (symbol != null)
            {
                return symbol;
            }

            _logger.Error("Infinite loader because there are no symbols at all.");
            // With no symbol anywhere, the task waits on an infinite delay and the caller keeps
            // loading. The delay ends only when the token is cancelled, and Task.Delay then throws
            // a cancellation exception.
            await Task.Delay(Timeout.Infinite, cancellationToken.SystemThreadingToken);
            throw new NotSupportedException("Symbol not found.");
        }

        /// <summary>
        /// The lowest SortOrder wins. An empty collection yields null through the null-conditional,
        /// and so does an item whose TryGetSymbolModel returns null; either way the chain moves on
        /// to the next source.
        /// </summary>
        private ISymbol TryGetFirstSymbolFromCurrentWatchlistSymbolRepositoryAsync()
        {
            return _currentWatchlistSymbolRepository.Items
                                                    .OrderBy(symbol => symbol.WatchlistSymbolItem.SortOrder)
                                                    .FirstOrDefault()
                                                    ?.WatchlistSymbolItem.TryGetSymbolModel();
        }

        private async Task<ISymbol> TryGetFirstSymbolFromCurrentWatchlistRepositoryAsync(IPublicCancellationToken cancellationToken)
        {
            // The type pattern fails when there is no current watchlist or its Symbols is null,
            // and the method then returns null.
            if (_currentWatchlistRepository.Current?.Symbols is string[] firstSymbolsNameForWatchlist)
            {
                await _symbolRepository.ReadyAsync(cancellationToken);
                // Archived symbols are passed over, but a name that cannot be resolved stops the
                // scan at once with null. Example: for names A (archived), B (unresolved), C, the
                // result is null and C is never looked up.
                foreach (var symbolName in firstSymbolsNameForWatchlist)
                {
                    var symbolResult = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);

                    var symbolModel = symbolResult.Succeed ? symbolResult.SymbolModel : null;
                    if (symbolModel == null)
                    {
                        return null;
                    }

                    if (!symbolModel.IsArchived)
                    {
                        return symbolModel;
                    }
                }
            }

            return null;
        }

        private async Task<ISymbol> TryGetFirstExistingSymbolFromWatchlistsOrPopularMarketsAsync(IPublicCancellationToken cancellationToken)
        {
            var symbolNames = await GetSymbolNamesAsync(cancellationToken);
            foreach (var symbolName in symbolNames)
            {
                // ReadyAsync is awaited inside the loop, once per name, before each lookup.
                await _symbolRepository.ReadyAsync(cancellationToken);
                var result = await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken);
                // Only a successful lookup with a non-null, non-archived model is accepted. Unlike
                // the current-watchlist scan, a failed lookup here just moves on to the next name.
                if (result is { Succeed: true, SymbolModel: { IsArchived: false } })
                {
                    return result.SymbolModel;
                }
            }

            return null;
        }

        private async Task<IEnumerable<string>> GetSymbolNamesAsync(IPublicCancellationToken cancellationToken)
        {
            // Flattens the symbol names of every cloud watchlist in watchlist order, and
            // materializes them before the await on the popular list.
            var hubCloudSymbolNames = _cloudWatchlistRepository.Watchlists.SelectMany(watchlistModel => watchlistModel.Symbols).ToArray();

            // Triggers loading when needed, then waits for readiness before EnabledSymbols is
            // read.
            _lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
                
            await _lazyPopularLightSymbolRepository.ReadyAsync(cancellationToken);
            var popularMarketsSymbolNames = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name).ToArray();
            
            // Union drops duplicates and keeps cloud names ahead of popular ones. Example: [A, B]
            // with [B, C] gives A, B, C.
            return hubCloudSymbolNames.Union(popularMarketsSymbolNames);
        }
    }

    [Export(InstanceKind.Transient, typeof(ISymbolContextFactoryWithoutLifetimeScope))]
    public class SymbolContextFactoryWithoutLifetimeScope : SymbolContextFactoryBase, ISymbolContextFactoryWithoutLifetimeScope
    {
        public SymbolContextFactoryWithoutLifetimeScope(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
                                                        ICurrentWatchlistRepository currentWatchlistRepository,
                                                        ISymbolRepository symbolRepository,
                                                        ICloudWatchlistRepository cloudWatchlistRepository,
                                                        ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository,
                                                        IAllSymbolRepository allSymbolRepository)
            : base(currentWatchlistSymbolRepository, currentWatchlistRepository, symbolRepository, cloudWatchlistRepository, lazyPopularLightSymbolRepository, allSymbolRepository)
        {
        }

        /// <summary>
        /// Wraps the symbol directly in a SymbolContext, with no other dependencies.
        /// </summary>
        public override ISymbolContext CreateForSymbol(ISymbol symbolModel)
        {
            return new SymbolContext(symbolModel);
        }
    }
}
