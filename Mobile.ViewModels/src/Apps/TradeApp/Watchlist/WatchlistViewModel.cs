/*
 * Wraps one watchlist model for display, with rename and remove commands. Both commands need the
 * watchlist to be editable. Removal also needs more than one watchlist in the full repository, so
 * the last one cannot be deleted. Each command shows a dialog first: a confirmation for removal,
 * or a text input prefilled with the current name for rename. Only a confirmed result reaches the
 * watchlist manager service. Name is read live from the model and re-announced on NameChanged, and
 * Dispose drops that subscription and both commands.
 */
using System;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using static Core.Tools.Extensions.EnumerableExtensions;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.ViewModel, typeof(IWatchlistViewModel))]
    public class WatchlistViewModel : ViewModel, IWatchlistViewModel, IDisposable
    {
        private readonly IAllWatchlistRepository _allWatchlistRepository;
        private readonly IDialogService _dialogService;
        private readonly IDynamicWatchlistModel _dynamicWatchlistModel;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IWatchlistModel _watchlistModel;

        public string Name => Model.Name;

        public bool IsEditable { get; }

        public bool IsRemovable => CanRemoveWatchlist();

        public string Key { get; }

        public IWatchlistModel Model { get; }

        public IMobileCommand EditWatchlistCommand { get; }

        public IMobileCommand RemoveWatchlistCommand { get; }

        public WatchlistViewModel(IWatchlistModel watchlistModel, IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService, IAllWatchlistRepository allWatchlistRepository)
        {
            _watchlistModel = watchlistModel;
            _watchlistManagerService = watchlistManagerService;
            _dialogService = dialogService;
            _allWatchlistRepository = allWatchlistRepository;
            // The manager service calls receive this cast, which is null when the model is not a
            // dynamic watchlist.
            _dynamicWatchlistModel = watchlistModel as IDynamicWatchlistModel;
            Model = watchlistModel;
            Key = watchlistModel.Key;
            // Key and IsEditable are captured once. Name, by contrast, is always read from the
            // model.
            IsEditable = watchlistModel.IsEditable;

            // Dispose removes this handler, so the model does not keep raising events into a
            // disposed view model.
            watchlistModel.NameChanged += OnNameChanged;

            EditWatchlistCommand = new MobileRelayCommand(ExecuteRename, CanEditWatchlist);
            RemoveWatchlistCommand = new MobileRelayCommand(ExecuteRemoveWatchlist, CanRemoveWatchlist);
        }

        private bool CanRemoveWatchlist() =>
            IsEditable && _allWatchlistRepository.Items.Count() > 1;

        private bool CanEditWatchlist() =>
            IsEditable;

        private void OnNameChanged(string newName) =>
            RaisePropertyChanged(nameof(Name));

        private async void ExecuteRemoveWatchlist()
        {
            var result =
                await _dialogService.ShowConfirmationAsync(MobileStrings.Watchlists_Delete_Watchlist,
                    string.Format(MobileStrings.DoYouWantToDeleteWatchlis_0_, Name), MobileStrings.OK,
                    MobileStrings.Cancel,
                    PublicCancellationToken.None);

            // Only an explicit true proceeds. Cancel or a failed dialog leaves the watchlist in
            // place.
            if (result.SucceededWith(true))
            {
                _watchlistManagerService.RemoveWatchlist(_dynamicWatchlistModel);
            }
        }

        private async void ExecuteRename()
        {
            var result =
                await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions(MobileStrings.RenameWatchlist)
                    { DefaultInputText = Name });
            if (result.IsSuccess)
            {
                // The entered text is passed on as is; this view model does not check it.
                _watchlistManagerService.RenameWatchlist(_dynamicWatchlistModel, result.Value);
            }
        }

        public void Dispose()
        {
            EditWatchlistCommand.Dispose();
            RemoveWatchlistCommand.Dispose();

            // Unsubscribing here matches the subscription made in the constructor.
            _watchlistModel.NameChanged -= OnNameChanged;
        }
    }
}
