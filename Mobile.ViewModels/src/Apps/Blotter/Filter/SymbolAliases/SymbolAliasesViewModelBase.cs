/*
 * Runs a filter page with one checkbox per symbol alias of one analysis service; a subclass
 * chooses the service through ItemType and GetAlias. InitializeAsync waits for the filter and
 * alias repositories, turns the stored filter into one mutable filter, and builds one checkbox
 * group whose options all edit that filter. A filter updating service is created over the same
 * mutable filter with an infinite timeout, so Apply calls UpdateImmediately on it. Apply comes
 * from ApplyCommand or from the back button. It waits until AllChangesApplied is true, refreshes
 * the feed items, and closes the page through CloseScreenOnce.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Aliases;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// Feed filter page with one checkbox per symbol alias of one analysis service. Like the broker
    /// messages page, it edits a mutable copy of the stored filter and applies it when closed.
    /// </summary>
    public abstract class SymbolAliasesViewModelBase : PageViewModel<EmptyViewModelParameter>, IBlotterFilterSettingsViewModel
    {
        private readonly IBlotterFilterRepository _blotterFilterRepository;
        private readonly IBlotterFilterUpdatingServiceFactory _blotterFilterUpdatingServiceFactory;
        private readonly IBlotterItemRepository _blotterItemRepository;
        private readonly IPrivateCancellationToken _disposeToken;
        private readonly IFilterGroupViewModelFactory _filterGroupViewModelFactory;
        private readonly IFilterOptionFactory _filterOptionFactory;
        private readonly ILazySymbolAliasesRepository _symbolAliasesRepository;
        private readonly IMutableFilterFactory _mutableFilterFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Set by the first Apply that starts pushing changes; any later Apply takes the early
        /// branch and only closes the page.
        /// </summary>
        private bool _backButtonPressed;
        /// <summary>
        /// Null until InitializeAsync finishes, so an Apply before that closes the page without
        /// applying anything.
        /// </summary>
        private IBlotterFilterUpdatingService _filterUpdatingService;
        /// <summary>
        /// Starts true so the view shows loading until the checkbox group exists.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Makes CloseScreenOnce close and dispose the page at most once, even when two Apply calls
        /// both reach it.
        /// </summary>
        private bool _isScreenClosed;

        protected SymbolAliasesViewModelBase(INavigationService navigationService,
                                             IFilterOptionFactory filterOptionFactory,
                                             IMutableFilterFactory mutableFilterFactory,
                                             IMainThreadDispatcher mainThreadDispatcher,
                                             IBlotterItemRepository blotterItemRepository,
                                             IBlotterFilterRepository blotterFilterRepository,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory,
                                             IFilterGroupViewModelFactory filterGroupViewModelFactory,
                                             IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                             ILazySymbolAliasesRepository symbolAliasesRepository,
                                             IBlotterFilterUpdatingServiceFactory blotterFilterUpdatingServiceFactory,
                                             IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _navigationService = navigationService;
            _filterOptionFactory = filterOptionFactory;
            _mutableFilterFactory = mutableFilterFactory;
            _blotterItemRepository = blotterItemRepository;
            _blotterFilterRepository = blotterFilterRepository;
            _filterGroupViewModelFactory = filterGroupViewModelFactory;
            _symbolAliasesRepository = symbolAliasesRepository;
            _blotterFilterUpdatingServiceFactory = blotterFilterUpdatingServiceFactory;
            // This page's own token. Dispose cancels it, which ends an Apply that is still waiting
            // on AllChangesApplied.
            _disposeToken = privateCancellationTokenFactory.Create();

            ApplyCommand = mobileRelayCommandFactory.Create(Apply);
        }

        /// <summary>The feed item type whose aliases this page filters.</summary>
        protected abstract BlotterItemType ItemType { get; }

        /// <summary>The symbol's alias at this page's service, or null when it has none.</summary>
        protected abstract string GetAlias(SymbolAlias symbolAlias);

        public IMobileCommand ApplyCommand { get; }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; private set; }

        public string SelectAllCaption => "Select all";

        public string DeselectAllCaption => "Deselect all";

        public void HandleBackPressed()
        {
            Apply();
        }

        /// <summary>
        /// Declared async void because it backs a command and the back handler. The steps are: push
        /// the edited filter, wait until AllChangesApplied becomes true, refresh the items, then
        /// close the page.
        /// </summary>
        private async void Apply()
        {
            // With no updating service there is nothing to apply. On a repeat call the first call
            // is already applying, so this one closes at once and the first call's later
            // CloseScreenOnce does nothing.
            if (_filterUpdatingService == null || _backButtonPressed)
            {
                CloseScreenOnce();
                return;
            }

            // Set before the await, so a second tap during the wait takes the early branch above.
            _backButtonPressed = true;
            _filterUpdatingService.UpdateImmediately();
            await _filterUpdatingService.AllChangesApplied
                                        .WaitForValueAsync(true, _disposeToken.PublicToken)
                                        .HandleCancellation();

            // Runs only after the wait ends, so the items are refreshed after the filter changes
            // have been applied.
            _blotterItemRepository.Refresh();
            CloseScreenOnce();
        }

        private void CloseScreenOnce()
        {
            if (_isScreenClosed)
                return;

            _isScreenClosed = true;
            _navigationService.TryDisposeAndClose(this);
        }

        protected override async Task InitializeAsync(EmptyViewModelParameter parameters,
                                                      IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // Starts loading the aliases, if needed, before the alias repository's ReadyAsync is
            // awaited below.
            _symbolAliasesRepository.LoadSymbolAliasesIfNeeded();
            // All three waits use the init token: the filter repository must be ready and done
            // loading, and the alias list must be ready.
            await Task.WhenAll(_blotterFilterRepository.ReadyAsync(cancellationToken),
                               _blotterFilterRepository.LoadingAsync(cancellationToken),
                               _symbolAliasesRepository.ReadyAsync(cancellationToken));

            // The options and the updating service share this single mutable filter, so checkbox
            // toggles are the changes Apply later pushes.
            IMutableFilter mutableFilter = _mutableFilterFactory.ToMutable(_blotterFilterRepository.Filter);
            // The first argument is InfiniteTimeSpan; Apply forces the update with
            // UpdateImmediately rather than relying on it.
            _filterUpdatingService = _blotterFilterUpdatingServiceFactory.Create(System.Threading.Timeout.InfiniteTimeSpan,
                                                                                 mutableFilter);
            // Keeps the repository order and drops symbols this service has no alias for. For
            // example, with symbols A (alias "X") and B (null alias), only A gets an option.
            var filterOptions = _symbolAliasesRepository.Items
                                                        .Where(symbolAlias => GetAlias(symbolAlias) != null)
                                                        .Select(symbolAlias => _filterOptionFactory.CreateSymbolAliasOption(mutableFilter, symbolAlias, ItemType))
                                                        .ToArray();

            // The group is assigned after loading, outside a SetProperty call, so the change
            // notification is raised by hand on the next line.
            AllItemsGroupViewModel = _filterGroupViewModelFactory.Create(Title, filterOptions);
            RaisePropertyChanged(nameof(AllItemsGroupViewModel));

            // Cleared only after the group is in place, so the view never sees a finished load
            // with no group.
            IsLoading = false;
        }

        /// <summary>
        /// Both null checks cover disposal before InitializeAsync completes. Cancelling
        /// _disposeToken releases an Apply that is still awaiting.
        /// </summary>
        public override void Dispose()
        {
            _filterUpdatingService?.Dispose();
            AllItemsGroupViewModel?.Dispose();
            _disposeToken.Cancel();
            ApplyCommand.Dispose();

            base.Dispose();
        }
    }
}
