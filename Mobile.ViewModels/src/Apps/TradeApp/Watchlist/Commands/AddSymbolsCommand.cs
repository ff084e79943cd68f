/*
 * Runs the add-symbols action for the current watchlist. When that watchlist is editable, it opens
 * the find-and-add symbol tree with symbol selection disabled. Otherwise it falls back to the base
 * class's step that duplicates the popular-markets watchlist. All services reach it through the
 * base constructor.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    [Export(InstanceKind.ViewModel, typeof(IAddSymbolsCommand))]
    public class AddSymbolsCommand : EditSymbolsCommandBase, IAddSymbolsCommand
    {
        public AddSymbolsCommand(INavigationService navigationService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IDuplicateWatchlistService duplicateWatchlistService) : base(navigationService,
            currentWatchlistRepository, popularMarketsWatchlistRepository, duplicateWatchlistService)
        {
        }

        protected override async Task ExecuteForMainThread()
        {
            // Comparing with true makes a null current watchlist behave like a non-editable one,
            // so both go to the duplication step.
            if (CurrentWatchlistRepository.Current?.IsEditable == true)
            {
                NavigationService.Push(typeof(FindAndAddSymbolTreeViewModel),
                    new FindAndAddSymbolTreeViewModelParameters
                    {
                        SymbolSelection = SymbolSelection.Disabled
                    });
                // Returning here keeps an editable watchlist from also being duplicated.
                return;
            }

            await DuplicatePopularMarketWatchlistAsync();
        }
    }
}
