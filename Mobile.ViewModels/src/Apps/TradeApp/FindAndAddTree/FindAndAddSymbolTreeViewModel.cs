/*
 * Page model that searches the enabled symbols and lets each row add or remove its symbol, then
 * closes. The constructor only stores dependencies, hooks the repository's readiness event and
 * starts loading symbols, so IsLoading can change while the page is open. Until InitializeAsync
 * runs, Symbols yields an empty sequence and GroupedSymbols is null. The flat list and the tree
 * share one filter object: FilterText writes into it, which drives the flat list and switches
 * which view is visible. Dispose removes the subscription and releases the collections built
 * during initialization.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Finds symbols and adds them to the current watchlist: the symbols grouped by asset class
    /// while the search text is empty, a flat list of matches otherwise. Every row adds or removes
    /// its symbol at once, so applying only closes the page. The rows are built on initialization,
    /// when the symbol selection mode is known.
    /// </summary>
    public sealed class FindAndAddSymbolTreeViewModel : PageViewModel<FindAndAddSymbolTreeViewModelParameters>, IFindAndAddSymbolTreeViewModel
    {
        private readonly ICurrentAppService _currentAppService;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        private readonly ILightSymbolsFilter _filter;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly ILazyLightSymbolRepository _lightSymbolRepository;
        private readonly ILightSymbolViewModelFactory _lightSymbolViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ISymbolViewModelsGroupService _symbolViewModelsGroupService;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        /// <summary>
        /// Null until InitializeAsync; Dispose uses null-conditional calls so a page disposed
        /// before initialization still cleans up.
        /// </summary>
        private IFilteredRepositoryItemsCollection<ILightSymbol> _filteredSymbols;
        /// <summary>
        /// Read from the parameters; when true, ApplyAndClose switches the current app to Trade
        /// before closing.
        /// </summary>
        private bool _showTradeAppAfterClose;
        private IViewModelCollection<ILightSymbolViewModel> _symbols;

        public FindAndAddSymbolTreeViewModel(ILazyLightSymbolRepository lightSymbolRepository,
            ILightSymbolsFilter filter,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            ILightSymbolViewModelFactory lightSymbolViewModelFactory,
            ISymbolViewModelsGroupService symbolViewModelsGroupService,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            ICurrentAppService currentAppService,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _lightSymbolRepository = lightSymbolRepository;
            _filter = filter;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _lightSymbolViewModelFactory = lightSymbolViewModelFactory;
            _symbolViewModelsGroupService = symbolViewModelsGroupService;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _currentAppService = currentAppService;
            _navigationService = navigationService;

            // No can-execute predicate, so applying is always available.
            ApplyCommand = new MobileRelayCommand(ApplyAndClose);
            // Clear is enabled only while text exists, and it assigns through FilterText so the
            // filter, the view visibility and this command's state all update together.
            ClearFilterCommand = new MobileRelayCommand(() => FilterText = string.Empty, () => FilterText.Length > 0);

            // Subscribe before starting the load so a readiness change raised during
            // LoadSymbolsIfNeeded is not missed.
            _lightSymbolRepository.IsReadyChanged += OnIsReadyChanged;
            _lightSymbolRepository.LoadSymbolsIfNeeded();
        }

        public override string AnalyticScreenId => "FindAndAddSymbols";

        public override string Title => MobileStrings.FindSymbols;

        public IMobileCommand ApplyCommand { get; }

        /// <summary>
        /// The cast gives both operands of ?? a common type; before initialization an empty array
        /// is returned, so bindings never see null.
        /// </summary>
        public IEnumerable<ILightSymbolViewModel> Symbols => (IEnumerable<ILightSymbolViewModel>)_symbols ?? Array.Empty<ILightSymbolViewModel>();

        /// <summary>
        /// Assigned in InitializeAsync, which raises PropertyChanged for it because bindings may
        /// already have read null.
        /// </summary>
        public IExpandableCollectionAdapter GroupedSymbols { get; private set; }

        /// <summary>
        /// Example: with text "" the grouped tree is shown; with "EUR" it is hidden and the
        /// filtered flat list applies.
        /// </summary>
        public bool AreGroupedSymbolsVisible => FilterText.Length == 0;

        public string FilterText
        {
            get => _filter.Text;
            set
            {
                // Compares against the trimmed value with null treated as empty, so if the filter
                // holds "EUR", setting " EUR " returns early with no notifications; otherwise the
                // value is assigned as given.
                if (_filter.Text == (value ?? string.Empty).Trim())
                    return;

                _filter.Text = value;
                // These three notifications follow a real change: the text, which view is visible
                // and whether clearing is possible.
                RaisePropertyChanged(nameof(FilterText));
                RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
                ClearFilterCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand ClearFilterCommand { get; }

        /// <summary>
        /// Computed from the repository on each read; OnIsReadyChanged raises the notification.
        /// </summary>
        public bool IsLoading => !_lightSymbolRepository.IsReady;

        public string FindSymbolHint => MobileStrings.Search;

        protected override async Task InitializeAsync(FindAndAddSymbolTreeViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            _showTradeAppAfterClose = parameters.ShowTradeAppAfterClose;
            SymbolSelection symbolSelection = parameters.SymbolSelection;

            // Both views read EnabledSymbols, but only the flat list passes through the shared
            // filter; the tree is built from the unfiltered set, which is why it is shown only
            // while the text is empty.
            _filteredSymbols = _filteredRepositoryItemsCollectionFactory.Create(_lightSymbolRepository.EnabledSymbols, _filter);
            // The lambda captures the selection mode from the parameters and passes this page as
            // each row's parent.
            _symbols = _viewModelCollectionFactory.Create(_filteredSymbols,
                symbol => _lightSymbolViewModelFactory.Create(symbol, symbolSelection, this));
            // The tree calls the row factory separately, so a symbol gets one row object in the
            // flat list and a different one in the tree.
            GroupedSymbols = _expandableCollectionAdapterFactory.Create<object>(
                _symbolViewModelsGroupService.Group(_lightSymbolRepository.EnabledSymbols,
                    symbol => _lightSymbolViewModelFactory.Create(symbol, symbolSelection, this)));

            // Raised after both views are built because bindings may have read the empty defaults
            // earlier.
            RaisePropertyChanged(nameof(Symbols));
            RaisePropertyChanged(nameof(GroupedSymbols));
        }

        public void ApplyAndClose()
        {
            // The app is switched only when the opener asked for it, and before the page closes.
            if (_showTradeAppAfterClose)
                _currentAppService.SelectedApp = AppKind.Trade;

            _navigationService.TryDisposeAndClose(this);
        }

        private void OnIsReadyChanged() => RaisePropertyChanged(nameof(IsLoading));

        public override void Dispose()
        {
            // Unhook first so a late readiness change cannot raise PropertyChanged on a disposed
            // page.
            _lightSymbolRepository.IsReadyChanged -= OnIsReadyChanged;
            ApplyCommand.Dispose();
            ClearFilterCommand.Dispose();
            // Null-conditional because InitializeAsync may never have run; the row collection is
            // disposed before the filtered collection it reads from.
            _symbols?.Dispose();
            _filteredSymbols?.Dispose();
            base.Dispose();
        }
    }
}
