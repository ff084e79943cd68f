/*
 * Extends the close-filtered-positions screen with a symbol search panel. The constructor collects
 * the symbols of all positions, keeping each symbol once, and passes that list with the base
 * class's positions filter to a factory that builds the search view model. Two base-class hooks
 * keep the panel in step with the screen. When the filtered positions change, the per-symbol
 * counts are refreshed, and a reset clears the search text. Disposal releases the search view
 * model before the base class.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.TradingQueue;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(IExtendedCloseFilteredPositionsViewModel))]
    public class ExtendedCloseFilteredPositionsViewModel : CloseFilteredPositionsViewModel, 
        IExtendedCloseFilteredPositionsViewModel
    {
        public ISymbolSearchViewModel SymbolSearchViewModel { get; }

        public ExtendedCloseFilteredPositionsViewModel(IRepositoryItemsFilter<IPosition> allPositionsFilter, 
            IFactory<IRepositoryItemsFilter<IPosition>, IPositionsFilter> positionsFilterFactory, 
            IPositionRepository positionRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, 
            IClosePositionsService closePositionsService,
            IQuickTradeCheckToleranceSettingsService checkToleranceSettingsService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDialogService dialogService,
            IFactory<IDisposableRepositoryItems<ISymbol>, IPositionsFilter, ISymbolSearchViewModel> 
                symbolSearchViewModelFactory,
            INavigationService navigationService)
            : base(allPositionsFilter, positionsFilterFactory, positionRepository, filteredRepositoryItemsCollectionFactory, 
            closePositionsService, checkToleranceSettingsService, mobileRelayCommandFactory, dialogService,
            navigationService)
        {
            // Maps every position to its symbol and keeps distinct symbols, so three positions in
            // one symbol give one entry in the search list.
            var symbolModels = AllPositions.AsSelected(position => position.Symbol).AsDistinct();
            SymbolSearchViewModel = symbolSearchViewModelFactory.Create(symbolModels, PositionsFilter);
        }

        protected override void OnFilteredPositionsChanged()
        {
            // The null-conditional skips the update while SymbolSearchViewModel is still
            // unassigned, which is the case while the base constructor runs.
            SymbolSearchViewModel?.UpdatePositionsCount(FilteredPositions);
        }

        protected override void OnReset()
        {
            // Guards the same window as above, before the constructor body has created the search
            // view model.
            if (SymbolSearchViewModel != null)
            {
                // With SymbolSearchViewModel, a null text clears the symbol text filter and
                // recomputes whether all symbols are selected.
                SymbolSearchViewModel.SymbolSearchText = null;
            }
        }

        public override void Dispose()
        {
            // SymbolSearchViewModel disposes the distinct symbol collection it was given in the
            // constructor, so that projection is released here, before the base class cleans up.
            SymbolSearchViewModel.Dispose();
            base.Dispose();
        }
    }
}
