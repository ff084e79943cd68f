/*
 * Builds the checkbox rows for the manage-symbol dialog. There is one row per cloud watchlist, in
 * repository order. Each row is titled with the watchlist name and pre-checked when that watchlist
 * already contains the symbol. Each row keeps its watchlist model, so checked rows can be mapped
 * back to watchlists.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    [Export(InstanceKind.Singleton, typeof(ISymbolInWatchlistsItemsViewModelFactory))]
    public class SymbolInWatchlistsItemsViewModelFactory : ISymbolInWatchlistsItemsViewModelFactory
    {
        private readonly ICloudWatchlistRepository _cloudWatchlistRepository;

        public SymbolInWatchlistsItemsViewModelFactory(ICloudWatchlistRepository cloudWatchlistRepository)
        {
            _cloudWatchlistRepository = cloudWatchlistRepository;
        }

        public ISymbolInWatchlistsItemViewModel[] Create(string symbolName)
        {
            return _cloudWatchlistRepository.Watchlists.Select(model =>
                CreateSymbolInWatchlistsItemViewModel(symbolName, model)).ToArray();
        }

        private static ISymbolInWatchlistsItemViewModel CreateSymbolInWatchlistsItemViewModel(string symbolName,
            IDynamicWatchlistModel model)
        {
            var viewModel = new SymbolInWatchlistsItemViewModel(model);

            // The initial check state mirrors current membership. An untouched row therefore leads
            // the adjust service to leave that watchlist unchanged.
            viewModel.IsChecked = model.Symbols.Contains(symbolName);
            return viewModel;
        }
    }

    public class SymbolInWatchlistsItemViewModel : ViewModel, ISymbolInWatchlistsItemViewModel
    {
        private bool _isChecked;

        public SymbolInWatchlistsItemViewModel(IDynamicWatchlistModel watchlistModel)
        {
            WatchlistModel = watchlistModel;
            // Title is read once here, so a later rename of the watchlist does not show in an open
            // row.
            Title = watchlistModel.Name;
        }

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Setting the same value again raises no change notification.
                if (_isChecked == value) return;

                _isChecked = value;
                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        public IDynamicWatchlistModel WatchlistModel { get; }
    }
}
