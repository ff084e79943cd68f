/*
 * Duplicates a watchlist on Android by opening a dialog. The extra symbol names are wrapped in
 * AdditionalSymbols, the factory builds the dialog view model from them, and that view model is
 * pushed onto navigation.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Services.Navigation;
using Core.Container;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public class DroidDuplicateWatchlistService : IDuplicateWatchlistService
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<AdditionalSymbols, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> _viewModelFactory;

        public DroidDuplicateWatchlistService(INavigationService navigationService,
                                              IFactory<AdditionalSymbols, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> viewModelFactory)
        {
            _navigationService = navigationService;
            _viewModelFactory = viewModelFactory;
        }

        /// <summary>
        /// The watchlist argument is not passed on. After the push, a completed task with a null
        /// result is returned at once, so awaiting callers do not wait for the dialog.
        /// </summary>
        public Task<IDynamicWatchlistModel> DuplicateAsync(IWatchlistModel e, params string[] additionalSymbols)
        {
            _navigationService.Push(
                _viewModelFactory.Create(
                    new AdditionalSymbols(additionalSymbols)
                )
            );
            return Task.FromResult((IDynamicWatchlistModel)null);
        }
    }
}
