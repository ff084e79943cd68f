/*
 * Ready-status service that adjusts watchlists for a symbol, given its name, its asset class name
 * and the dynamic watchlists that should contain it.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public interface ISymbolInWatchlistsAdjustService : IReadyStatusProvider
    {
        void AdjustWatchlistsWithSymbol(string symbolName, string assetClassName, IDynamicWatchlistModel[] watchlistsWhereSymbolShouldBe);
    }
}
