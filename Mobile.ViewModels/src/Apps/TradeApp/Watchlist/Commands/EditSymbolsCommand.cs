/*
 * Runs the edit-symbols action. An editable current watchlist opens the edit watchlist screen with
 * no parameters. A missing or non-editable one goes to the base class's popular-markets
 * duplication step instead.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    [Export(InstanceKind.ViewModel, typeof(IEditSymbolsCommand))]
    public class EditSymbolsCommand : EditSymbolsCommandBase, IEditSymbolsCommand
    {
        public EditSymbolsCommand(INavigationService navigationService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IDuplicateWatchlistService duplicateWatchlistService) : base(navigationService,
            currentWatchlistRepository, popularMarketsWatchlistRepository, duplicateWatchlistService)
        {
        }

        protected override async Task ExecuteForMainThread()
        {
            // A null Current fails the comparison with true, so it is handled like a watchlist
            // that cannot be edited.
            if (CurrentWatchlistRepository.Current?.IsEditable == true)
            {
                NavigationService.Push(typeof(EditWatchlistViewModel), null);
                // Stopping here keeps the duplication path for non-editable watchlists only.
                return;
            }

            await DuplicatePopularMarketWatchlistAsync();
        }
    }
}
