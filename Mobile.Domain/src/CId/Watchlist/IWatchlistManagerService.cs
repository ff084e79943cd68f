/*
 * Edits dynamic watchlists. Only creation returns a promise, which carries the new model; removal,
 * renaming and symbol changes return nothing, so their outcome is not reported to the caller.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using System.Collections.Generic;

namespace Mobile.Domain.CId.Watchlist
{
    public interface IWatchlistManagerService : IReadyStatusProvider, IDisposable
    {
        IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols);

        void RemoveWatchlist(IDynamicWatchlistModel model);

        void RenameWatchlist(IDynamicWatchlistModel model, string newName);

        void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol);

        void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol);

        /// <summary>
        /// These calls place symbol directly before or after targetSymbol within the same model.
        /// </summary>
        void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol);

        void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol);
    }
}
