/*
 * Lets the user pick, in a checkbox dialog, which cloud watchlists should hold the symbol in the
 * current symbol context, then passes the checked set to the adjust service. The factory builds
 * one row per watchlist, pre-checked where the symbol is already present. The command can run only
 * while the adjust service reports ready. Its readiness subscription is made in the constructor
 * and removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Localization;
using Core.Tools.Extensions;
using System.Linq;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    [Export(InstanceKind.ViewModel, typeof(IManageSymbolInWatchlistCommand))]
    public class ManageSymbolInWatchlistCommand : AsyncMobileCommandBase, IManageSymbolInWatchlistCommand
    {
        private readonly IDialogService _dialogService;
        private readonly ISymbolInWatchlistsItemsViewModelFactory _itemsViewModelFactory;
        private readonly IPlatformSpecificStringProvider _platformSpecificStringProvider;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolInWatchlistsAdjustService _symbolInWatchlistsAdjustService;

        public ManageSymbolInWatchlistCommand(ISymbolContext symbolContext, IDialogService dialogService,
            ISymbolInWatchlistsItemsViewModelFactory itemsViewModelFactory,
            IPlatformSpecificStringProvider platformSpecificStringProvider,
            ISymbolInWatchlistsAdjustService symbolInWatchlistsAdjustService) :
            base(true)
        {
            _symbolContext = symbolContext;
            _dialogService = dialogService;
            _itemsViewModelFactory = itemsViewModelFactory;
            _platformSpecificStringProvider = platformSpecificStringProvider;
            _symbolInWatchlistsAdjustService = symbolInWatchlistsAdjustService;

            // Re-evaluates CanExecute whenever the adjust service's readiness changes. Dispose
            // removes this same handler.
            _symbolInWatchlistsAdjustService.IsReadyChanged += RaiseCanExecuteChanged;
        }

        protected override bool CanExecuteForMainThread() =>
            _symbolInWatchlistsAdjustService.IsReady;

        protected override async Task ExecuteForMainThread()
        {
            var symbolName = _symbolContext.Value.Name;
            var assetClassName = _symbolContext.Value.AssetClass.Name;
            var itemViewModels = _itemsViewModelFactory.Create(symbolName);

            // With no watchlists there are no rows to show, so the dialog never opens.
            if (itemViewModels.IsEmpty())
            {
                return;
            }

            // A false dialog result stops here. Readiness is checked again after the dialog closes
            // because it can change while the dialog is open.
            if (!await _dialogService.ShowCheckBoxesDialogAsync(() => _platformSpecificStringProvider.AddOrRemoveSymbols, itemViewModels) ||
                !_symbolInWatchlistsAdjustService.IsReady)
            {
                return;
            }

            // The query is lazy. ToArray below reads IsChecked only once, after the user's toggles
            // have been applied to the rows.
            var watchlistsWhereSymbolShouldBe = itemViewModels
                .Where(model => model.IsChecked)
                .Select(model => model.WatchlistModel);

            _symbolInWatchlistsAdjustService.AdjustWatchlistsWithSymbol(symbolName,
                assetClassName, watchlistsWhereSymbolShouldBe.ToArray());
        }

        public override void Dispose()
        {
            _symbolInWatchlistsAdjustService.IsReadyChanged -= RaiseCanExecuteChanged;
            base.Dispose();
        }
    }
}
