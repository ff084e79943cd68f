/*
 * Drives the watchlist picker and the create-watchlist action. All watchlists are mirrored as view
 * models, and the selection is never stored on its own: it is always re-resolved by key from the
 * repository's current watchlist, both when that changes and when the list changes. Choosing or
 * creating a watchlist only writes the repository, and the repository's change event then brings
 * the selection back here. Creation is enabled only while the watchlist service and account info
 * are both ready.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Promises;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Watchlist selector above the symbol list. The selection is the current watchlist of the
    /// repository; the picker command and the setter both write it there.
    /// </summary>
    public sealed class WatchlistHeaderViewModel : ViewModel, IWatchlistHeaderViewModel
    {
        private readonly ITradingAccountInfoRepository _accountInfoRepository;
        private readonly AsyncMobileRelayCommand _createWatchlistCommand;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IDialogService _dialogService;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly ResettableViewModelCollection<IWatchlistModel, IWatchlistViewModel> _watchlists;
        /// <summary>
        /// Cached view model whose Key matches the repository's current watchlist, or null when
        /// there is no current watchlist or no matching view model; only UpdateSelectedWatchlist
        /// assigns it.
        /// </summary>
        private IWatchlistViewModel _selectedWatchlist;

        public WatchlistHeaderViewModel(IAddSymbolsCommand addSymbolsCommand,
            IEditSymbolsCommand editSymbolsCommand,
            IAllWatchlistRepository allWatchlistRepository,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IFactory<IWatchlistModel, IWatchlistViewModel> watchlistViewModelFactory,
            IWatchlistManagerService watchlistManagerService,
            ITradingAccountInfoRepository accountInfoRepository,
            IDialogService dialogService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory)
        {
            AddSymbolsCommand = addSymbolsCommand;
            EditSymbolsCommand = editSymbolsCommand;
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _accountInfoRepository = accountInfoRepository;
            _dialogService = dialogService;

            // One view model is kept per watchlist model; this collection owns them and is
            // disposed below.
            _watchlists = new ResettableViewModelCollection<IWatchlistModel, IWatchlistViewModel>(allWatchlistRepository.Items, watchlistViewModelFactory.Create);
            _createWatchlistCommand = new AsyncMobileRelayCommand(CreateWatchlist, CanCreateWatchlist);
            // The title, item and selection lambdas are evaluated when the picker opens, so it
            // always shows the current list and selection.
            SelectWatchlistCommand = pickerNavigationCommandFactory.Create<IWatchlistViewModel>(
                watchlist => SelectedWatchlist = watchlist,
                () => MobileStrings.Watchlists,
                () => Watchlists,
                () => SelectedWatchlist);

            // Runs before any event handler is attached, so the selection is already correct when
            // the first binding reads it.
            UpdateSelectedWatchlist();
            _watchlists.CollectionChanged += OnWatchlistsChanged;
            _currentWatchlistRepository.CurrentChanged += OnCurrentChanged;
            // CanCreateWatchlist depends on two separate ready flags, so a change in either one
            // must make the command re-check.
            _watchlistManagerService.IsReadyChanged += _createWatchlistCommand.RaiseCanExecuteChanged;
            _accountInfoRepository.IsReadyChanged += _createWatchlistCommand.RaiseCanExecuteChanged;
        }

        public IAddSymbolsCommand AddSymbolsCommand { get; }

        public IEditSymbolsCommand EditSymbolsCommand { get; }

        public IMobileCommand CreateWatchlistCommand => _createWatchlistCommand;

        public IEnumerable<IWatchlistViewModel> Watchlists => _watchlists;

        public IWatchlistViewModel SelectedWatchlist
        {
            // Bindings read it on the UI thread; the repository's current list is read on the main thread only.
            get => _selectedWatchlist;
            set
            {
                // Null and the already current key are ignored; for example, picking the same
                // watchlist again does not write the repository and does not raise a change.
                if (value == null || value.Key == _currentWatchlistRepository.Current?.Key)
                    return;

                // The backing field is left unchanged here; it updates only when the repository
                // raises CurrentChanged, which leads to UpdateSelectedWatchlist.
                _currentWatchlistRepository.Current = value.Model;
            }
        }

        public IMobileCommand SelectWatchlistCommand { get; }

        private bool CanCreateWatchlist() => _watchlistManagerService.IsReady && _accountInfoRepository.IsReady;

        /// <summary>
        /// Asks for a name and creates an empty watchlist for the account's broker, which then
        /// becomes the current one. A cancelled dialog or a failed request changes nothing.
        /// </summary>
        private async Task CreateWatchlist()
        {
            var name = await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions(MobileStrings.Watchlists));
            // The broker name is read after the dialog closes, so it reflects the account info at
            // that moment; if it is missing, the typed name is dropped without any message.
            string brokerName = _accountInfoRepository.TradingAccountInfo?.BrokerName;
            // A name made only of spaces counts as no name, and the method returns as if the
            // dialog had been cancelled.
            if (!name.IsSuccess || string.IsNullOrWhiteSpace(name.Value) || brokerName == null)
                return;

            // The new watchlist starts with no symbols.
            var result = await _watchlistManagerService.CreateWatchlist(name.Value, brokerName, new string[0]);
            // Setting Current goes through the same repository path as a picker choice, so the
            // selection updates through CurrentChanged.
            if (result.Succeed)
                _currentWatchlistRepository.Current = result.Value;
        }

        private void OnWatchlistsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Watchlists));
            // The selection is re-resolved because the current watchlist's view model may have
            // just been added or removed; while the repository names a key that is not in the
            // list, SelectedWatchlist stays null.
            UpdateSelectedWatchlist();
        }

        private void OnCurrentChanged() => UpdateSelectedWatchlist();

        private void UpdateSelectedWatchlist()
        {
            IWatchlistModel current = _currentWatchlistRepository.Current;
            _selectedWatchlist = current == null ? null : _watchlists.FirstOrDefault(x => x.Key == current.Key);
            RaisePropertyChanged(nameof(SelectedWatchlist));
        }

        /// <summary>
        /// Only objects built here are disposed; the injected repositories, services and the add
        /// and edit commands are left to their owners.
        /// </summary>
        public void Dispose()
        {
            _watchlists.CollectionChanged -= OnWatchlistsChanged;
            _currentWatchlistRepository.CurrentChanged -= OnCurrentChanged;
            _watchlistManagerService.IsReadyChanged -= _createWatchlistCommand.RaiseCanExecuteChanged;
            _accountInfoRepository.IsReadyChanged -= _createWatchlistCommand.RaiseCanExecuteChanged;
            _createWatchlistCommand.Dispose();
            SelectWatchlistCommand.Dispose();
            _watchlists.Dispose();
        }
    }
}
