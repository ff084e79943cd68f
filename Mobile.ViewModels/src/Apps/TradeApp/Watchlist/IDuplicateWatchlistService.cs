/*
 * Asynchronously duplicates a watchlist into a dynamic watchlist model, with optional extra symbol
 * names passed as params.
 */
using Mobile.Domain.CId.Watchlist;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IDuplicateWatchlistService
    {
        Task<IDynamicWatchlistModel> DuplicateAsync(
            IWatchlistModel watchlistModel,
            params string[] additionalSymbols);
    }
}
