/*
 * Brings every cloud watchlist in line with a chosen set. The symbol is added to chosen watchlists
 * that lack it and removed from unchosen ones that hold it. Matching uses watchlist Id, so the
 * passed models only supply Ids, and the changes are made to the repository's own models.
 * Readiness comes from the ReadyStatusWrapper base, which wraps the watchlist manager service. An
 * analytics event is tracked after each addition.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    [Export(InstanceKind.Singleton, typeof(ISymbolInWatchlistsAdjustService))]
    public class SymbolInWatchlistsAdjustService : ReadyStatusWrapper, ISymbolInWatchlistsAdjustService
    {
        private readonly IAnalyticService _analyticService;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly ICloudWatchlistRepository _watchlistRepository;

        public SymbolInWatchlistsAdjustService(IWatchlistManagerService watchlistManagerService,
            ICloudWatchlistRepository watchlistRepository, IAnalyticService analyticService) :
            base(watchlistManagerService)
        {
            _watchlistManagerService = watchlistManagerService;
            _watchlistRepository = watchlistRepository;
            _analyticService = analyticService;
        }

        public void AdjustWatchlistsWithSymbol(string symbolName, string assetClassName,
            IDynamicWatchlistModel[] watchlistsWhereSymbolShouldBe)
        {
            var watchlistsThatShouldContainSymbol = new List<IDynamicWatchlistModel>();
            var watchlistsThatShouldNotContainSymbols = new List<IDynamicWatchlistModel>();

            // Ids are collected first so membership is tested by Id rather than by model
            // reference.
            var idsOfWatchlistThatShouldContainSymbol = watchlistsWhereSymbolShouldBe.Select(model => model.Id).ToArray();

            // Watchlists already in the right state land in neither list. Example: chosen Ids are
            // A and B, A lacks the symbol, B has it and C has it. The symbol is then added to A,
            // removed from C, and B is left as it is.
            foreach (var watchlistModel in _watchlistRepository.Watchlists)
            {
                if (idsOfWatchlistThatShouldContainSymbol.Contains(watchlistModel.Id) &&
                    !watchlistModel.Symbols.Contains(symbolName))
                    watchlistsThatShouldContainSymbol.Add(watchlistModel);

                if (!idsOfWatchlistThatShouldContainSymbol.Contains(watchlistModel.Id) &&
                    watchlistModel.Symbols.Contains(symbolName))
                    watchlistsThatShouldNotContainSymbols.Add(watchlistModel);
            }

            // All additions are made before any removal. Each helper does nothing when its list is
            // empty.
            AddSymbolToWatchlistsIfNeeded(symbolName, assetClassName, watchlistsThatShouldContainSymbol);
            RemoveSymbolFromWatchlistsIfNeeded(symbolName, watchlistsThatShouldNotContainSymbols);
        }

        private void RemoveSymbolFromWatchlistsIfNeeded(string symbolName,
            IEnumerable<IDynamicWatchlistModel> watchlistsToRemoveSymbol)
        {
            foreach (var watchlistModel in watchlistsToRemoveSymbol)
            {
                _watchlistManagerService.RemoveSymbolFromWatchlist(watchlistModel, symbolName);
            }
        }

        private void AddSymbolToWatchlistsIfNeeded(string symbolName, string assetClass,
            IEnumerable<IDynamicWatchlistModel> watchlistsToAddSymbol)
        {
            foreach (var watchlistModel in watchlistsToAddSymbol)
            {
                _watchlistManagerService.AddSymbolToWatchlist(watchlistModel, symbolName);
                // One event is tracked per watchlist that actually receives the symbol. Watchlists
                // that already held it produce none.
                TrackAnalyticIfNeed(symbolName, assetClass, watchlistModel);
            }
        }

        private void TrackAnalyticIfNeed(string symbolName, string assetClass, IDynamicWatchlistModel watchlistModel)
        {
            // The count is the Symbols length read at this point plus one, with null treated as
            // empty. A watchlist reporting 4 symbols gives 5, and one with null Symbols gives 1.
            var symbolCount = (watchlistModel.Symbols?.Length ?? 0) + 1;
            var eventAnalyticEvent =
                new WatchlistSymbolAddedAnalyticEvent("symbolOverview", symbolCount, assetClass, symbolName);
            _analyticService.Track(eventAnalyticEvent);
        }
    }
}
