/*
 * Page model for picking one symbol and handing it back through a TaskCompletionSource supplied by
 * the opener. All collections are built in the constructor, because rows need only the symbol and
 * this page; InitializeAsync just stores the completion source. ApplyAndClose completes the task
 * with the chosen symbol and closes the page, and Dispose completes it with null. Both use
 * TrySetResult, so whichever reaches the source first decides the caller's result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.FindSymbol
{
    /// <summary>
    /// Symbol picker: the symbols grouped by asset class while the search text is empty, a flat
    /// list of the matching symbols otherwise. Picking a symbol completes the caller's task and
    /// closes the page; leaving the page completes it with null.
    /// </summary>
    public sealed class FindSymbolTreeViewModel : PageViewModel<FindSymbolTreeViewModelParameters>, IFindSymbolTreeViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<ILightSymbol> _filteredSymbols;
        private readonly ILightSymbolsFilter _filter;
        private readonly ILazyLightSymbolRepository _lightSymbolRepository;
        private readonly INavigationService _navigationService;
        private readonly IViewModelCollection<IFindSymbolItemViewModel> _symbols;
        /// <summary>
        /// Null until InitializeAsync; the null-conditional calls cover a page that completes or is
        /// disposed before it is set.
        /// </summary>
        private TaskCompletionSource<ILightSymbol> _taskCompletionSource;

        public FindSymbolTreeViewModel(ILazyLightSymbolRepository lightSymbolRepository,
            ILightSymbolsFilter filter,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFindSymbolItemViewModelFactory itemViewModelFactory,
            ISymbolViewModelsGroupService symbolViewModelsGroupService,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _lightSymbolRepository = lightSymbolRepository;
            _filter = filter;
            _navigationService = navigationService;

            // Both views start from EnabledSymbols; only the flat list passes through the shared
            // filter, while the tree below stays unfiltered.
            _filteredSymbols = filteredRepositoryItemsCollectionFactory.Create(_lightSymbolRepository.EnabledSymbols, _filter);
            // Rows are created with this page passed as their parent, one row object per symbol in
            // each of the two views.
            _symbols = viewModelCollectionFactory.Create(_filteredSymbols, symbol => itemViewModelFactory.Create(symbol, this));
            GroupedSymbols = expandableCollectionAdapterFactory.Create<object>(
                symbolViewModelsGroupService.Group(_lightSymbolRepository.EnabledSymbols, symbol => itemViewModelFactory.Create(symbol, this)));
            // Enabled only while text exists; clearing assigns through FilterText so all dependent
            // notifications fire.
            ClearFilterCommand = new MobileRelayCommand(() => FilterText = string.Empty, () => FilterText.Length > 0);

            // Subscribe before triggering the load so a readiness change raised during
            // LoadSymbolsIfNeeded is not lost.
            _lightSymbolRepository.IsReadyChanged += OnIsReadyChanged;
            _lightSymbolRepository.LoadSymbolsIfNeeded();
        }

        public override string AnalyticScreenId => "FindSymbol";

        public override string Title => MobileStrings.FindSymbols;

        public IEnumerable<IFindSymbolItemViewModel> Symbols => _symbols;

        public IExpandableCollectionAdapter GroupedSymbols { get; }

        public bool AreGroupedSymbolsVisible => FilterText.Length == 0;

        public string FilterText
        {
            get => _filter.Text;
            set
            {
                // Null becomes empty and the value is trimmed for the comparison, so "EUR "
                // against a stored "EUR" is a no-op.
                if (_filter.Text == (value ?? string.Empty).Trim())
                    return;

                _filter.Text = value;
                RaisePropertyChanged(nameof(FilterText));
                RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
                ClearFilterCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand ClearFilterCommand { get; }

        /// <summary>
        /// Read live from the repository; OnIsReadyChanged raises the notification.
        /// </summary>
        public bool IsLoading => !_lightSymbolRepository.IsReady;

        protected override Task InitializeAsync(FindSymbolTreeViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // Stored before the base initialization is called, so the source is in place whatever
            // the base task does.
            _taskCompletionSource = parameters.TaskCompletionSource;
            return base.InitializeAsync(parameters, cancellationToken);
        }

        public void ApplyAndClose(ILightSymbol symbol)
        {
            // TrySetResult returns false instead of throwing when the task is already completed,
            // so only the first pick, or the null from Dispose, is delivered.
            _taskCompletionSource?.TrySetResult(symbol);
            _navigationService.TryDisposeAndClose(this);
        }

        private void OnIsReadyChanged() => RaisePropertyChanged(nameof(IsLoading));

        public override void Dispose()
        {
            // A page closed without a pick tells the caller that nothing was chosen.
            _taskCompletionSource?.TrySetResult(null);
            // Unhook before disposing the collections so a late readiness change cannot raise
            // notifications on a disposed page.
            _lightSymbolRepository.IsReadyChanged -= OnIsReadyChanged;
            ClearFilterCommand.Dispose();
            // The row collection is disposed before the filtered collection it is built on.
            _symbols.Dispose();
            _filteredSymbols.Dispose();
            base.Dispose();
        }
    }
}
