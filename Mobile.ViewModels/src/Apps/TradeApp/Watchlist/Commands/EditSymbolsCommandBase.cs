using System.Threading.Tasks;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    /// <summary>
    /// Base of the watchlist edit commands. The popular markets list cannot be edited, so when it
    /// (or no list) is current, a copy of it becomes the current list instead.
    /// </summary>
    public abstract class EditSymbolsCommandBase : AsyncMobileCommandBase
    {
        private readonly IDuplicateWatchlistService _duplicateWatchlistService;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

        protected EditSymbolsCommandBase(INavigationService navigationService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IDuplicateWatchlistService duplicateWatchlistService)
        {
            NavigationService = navigationService;
            CurrentWatchlistRepository = currentWatchlistRepository;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _duplicateWatchlistService = duplicateWatchlistService;
        }

        protected INavigationService NavigationService { get; }

        protected ICurrentWatchlistRepository CurrentWatchlistRepository { get; }

        protected async Task DuplicatePopularMarketWatchlistAsync()
        {
            await _popularMarketsWatchlistRepository.ReadyAsync();

            var duplicatedWatchlist = await _duplicateWatchlistService.DuplicateAsync(_popularMarketsWatchlistRepository.WatchlistModel);
            // A null copy (the user cancelled) leaves the current list as it is.
            if (duplicatedWatchlist != null)
            {
                CurrentWatchlistRepository.Current = duplicatedWatchlist;
            }
        }
    }
}
