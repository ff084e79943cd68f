/*
 * Builds the favorites tab of the strategy-provider list. The repository's favorite providers are
 * filtered by the search view model's filter, then wrapped as item view models sorted by Id and
 * exposed as a UI-thread collection. Calculated fields derive the empty-result text flag, card
 * mode, loading flag, count badge and toolbar items. Repository, search, view-mode and
 * shared-account events each refresh only the fields that depend on them. Dispose removes every
 * handler the constructor attached before disposing the objects this class created.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// Exported to the container under the "Copy" key as the favorites-tab interface, so consumers
    /// resolve it through IFavoriteStrategyProvidersTabViewModel rather than this type.
    /// </summary>
    [Export(InstanceKind.SharedApplicationComponent, "Copy", typeof(IFavoriteStrategyProvidersTabViewModel))]
    public sealed class FavoriteStrategyProvidersTabViewModel: ViewModel,
                                                               IFavoriteStrategyProvidersTabViewModel
    {
        public FavoriteStrategyProvidersTabViewModel(
            IFavoriteStrategyProviderRepository favoriteStrategyProviderRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IStrategyProvider, bool, IStrategyProviderListItemViewModel>
                viewModelFactory,
            IStrategyProvidersViewModeService strategyProvidersViewModeService,
            IFactory<IStrategyProvidersViewModeSwitcherToolbarItemViewModel>
                strategyProvidersViewModeSwitcherToolbarItemViewModelFactory,
            IFactory<IStrategyProvidersSearchToolbarItemViewModel>
                strategyProvidersSearchToolbarItemViewModelFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IStrategyProvidersTabSearchViewModel> strategyProvidersTabSearchViewModelFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource>
                currentAccountIsSharedWithMeValueSourceFactory)
        {
            _strategyProvidersViewModeService = strategyProvidersViewModeService;
            _favoriteStrategyProviderRepository = favoriteStrategyProviderRepository;
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
            // The search view model has to exist before the filtered collection is built, because
            // its Filter is passed in a few lines below.
            SearchViewModel = strategyProvidersTabSearchViewModelFactory.Create();

            // The search and view-mode toolbar items are created once and owned here.
            // CalculateToolbarItems only switches between this array and an empty one, and Dispose
            // disposes both items even while they are hidden.
            _toolbarItemViewModels =
                new IToolbarItemViewModel[]
                {
                    strategyProvidersSearchToolbarItemViewModelFactory.Create(),
                    strategyProvidersViewModeSwitcherToolbarItemViewModelFactory.Create()
                };

            // The change callback raises ToolbarItemsChanged, so the tab host hears about the
            // toolbar being hidden or shown.
            _toolbarItemsField = this.CreateCalculatedField(nameof(TabToolbarItemViewModelCollection),
                                                            CalculateToolbarItems,
                                                            OnToolbarItemsChanged);

            // The filtered view sits over the repository's full favorites list. It is refreshed
            // explicitly from OnSearchStringChanged, so the list and the empty-text flag follow
            // the search box.
            _filteredBySearchRepositoryItemsCollection =
                filteredRepositoryItemsCollectionFactory.Create<IStrategyProvider>(
                    _favoriteStrategyProviderRepository.StrategyProviders, SearchViewModel.Filter);

            // True only when the repository is ready, not loading and the search leaves nothing.
            // Example: ready with 5 favorites and a search matching none gives true, while an
            // empty list during loading gives false. That is why it listens to IsLoadingChanged,
            // IsReadyChanged and the filtered collection's Changed.
            _isNoStrategiesFoundTextVisibleField =
                this.CreateCalculatedField(
                    nameof(IsNoStrategiesFoundTextVisible),
                    () => favoriteStrategyProviderRepository.IsReady &&
                        !favoriteStrategyProviderRepository.IsLoading &&
                        _filteredBySearchRepositoryItemsCollection.IsEmpty());

            _isViewModeUseCardField =
                this.CreateCalculatedField(nameof(IsViewModeUseCard),
                                           () => _strategyProvidersViewModeService.UseCard);

            // Shares OnToolbarItemsChanged with the toolbar field, so a change in the favorites
            // count also raises ToolbarItemsChanged.
            _strategyProvidersCountBadgeTextField =
                this.CreateCalculatedField(nameof(BadgeText),
                                           CalculateStrategyProviderCount,
                                           OnToolbarItemsChanged);

            // Item view models are built from the filtered collection, not the raw repository, so
            // searching removes items from the visible list. They are ordered by ascending Id
            // through CompareTo.
            var strategyProviders = viewModelCollectionFactory.CreateSorted(
                                                                  _filteredBySearchRepositoryItemsCollection,
                                                                  strategyProvider =>
                                                                      viewModelFactory.Create(strategyProvider, true),
                                                                  new ItemsRelayComparer<
                                                                      IStrategyProviderListItemViewModel>((
                                                                          left,
                                                                          right) =>
                                                                      left.Id.CompareTo(right.Id)))
                                                             .AsUIThreadCollection();

            StrategyProviders = strategyProviders;

            // Refresh is bound to the unfiltered repository list and its ready state, because the
            // badge and loading flag count all favorites regardless of the search text.
            _favoriteStrategyProviderRepository.IsReadyChanged += Refresh;

            _favoriteStrategyProviderRepository
               .StrategyProviders.Changed += Refresh;

            _favoriteStrategyProviderRepository.IsLoadingChanged += RefreshNoStrategiesFoundTextVisibility;

            _favoriteStrategyProviderRepository.IsReadyChanged +=
                RefreshNoStrategiesFoundTextVisibility;

            _filteredBySearchRepositoryItemsCollection.Changed += RefreshNoStrategiesFoundTextVisibility;

            _strategyProvidersViewModeService.UseCardChanged += OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged += OnSearchStringChanged;
            // When the shared-account value is invalidated, the toolbar set is recalculated and
            // may switch to empty.
            _currentAccountIsSharedWithMeValueSource.Invalidated += RefreshToolbarItems;

            // The loading field is created last. Refresh, already subscribed above, refreshes it
            // together with the badge.
            _isLoading = this.CreateCalculatedField(nameof(IsLoading), CalculateIsLoading);
        }

        public bool IsNoStrategiesFoundTextVisible => _isNoStrategiesFoundTextVisibleField.Value;
        public bool IsViewModeUseCard => _isViewModeUseCardField.Value;
        public UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        public bool IsLoading => _isLoading.Value;
        public string AnalyticScreenId => "FavoriteStrategyProviders";
        public string Title => MobileStrings.Favorites;
        public string TabInfoMessage => null;
        /// <summary>
        /// Raised by both the toolbar-items field and the badge field whenever either recalculates.
        /// </summary>
        public event Action ToolbarItemsChanged;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _toolbarItemsField.Value;

        public IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        public string BadgeText => _strategyProvidersCountBadgeTextField.Value;

        /// <summary>
        /// Both fields read only the unfiltered repository list and its ready state, so they are
        /// refreshed together.
        /// </summary>
        private void Refresh()
        {
            _strategyProvidersCountBadgeTextField.Refresh();
            _isLoading.Refresh();
        }

        /// <summary>
        /// Loading only while there are no favorites and the repository is not ready. Once any
        /// provider is present, this is false even before the repository reports ready.
        /// </summary>
        private bool CalculateIsLoading() =>
            _favoriteStrategyProviderRepository.StrategyProviders.IsEmpty() &&
            _favoriteStrategyProviderRepository.IsNotReady();

        /// <summary>
        /// Only an exact true hides the toolbar. Any other value shows the search and view-mode
        /// items.
        /// </summary>
        private IReadOnlyCollection<IToolbarItemViewModel> CalculateToolbarItems() =>
            _currentAccountIsSharedWithMeValueSource.Value == true
                ? _emptyToolbarItemsList
                : _toolbarItemViewModels;

        private void OnToolbarItemsChanged() => ToolbarItemsChanged?.Invoke();

        private void RefreshToolbarItems() => _toolbarItemsField.Refresh();

        private void RefreshNoStrategiesFoundTextVisibility() => _isNoStrategiesFoundTextVisibleField.Refresh();

        /// <summary>
        /// Counts the unfiltered favorites. Example: 3 gives "3", while 0 gives null rather than
        /// "0", so no badge text is produced for an empty list.
        /// </summary>
        private string CalculateStrategyProviderCount()
        {
            var strategyProviderCount = _favoriteStrategyProviderRepository.StrategyProviders.Count;

            return strategyProviderCount > 0
                ? strategyProviderCount.ToString()
                : null;
        }

        /// <summary>
        /// Re-running the filter fires the filtered collection's Changed, which in turn refreshes
        /// the empty-result text.
        /// </summary>
        private void OnSearchStringChanged(string searchText) =>
            _filteredBySearchRepositoryItemsCollection.Refresh();

        private void OnViewModeUseCardChanged() =>
            _isViewModeUseCardField.Refresh();

        /// <summary>
        /// Every handler added in the constructor is removed before the owned objects are disposed.
        /// The repository and view-mode service are only unsubscribed from, not disposed.
        /// </summary>
        public void Dispose()
        {
            _favoriteStrategyProviderRepository.IsLoadingChanged -= RefreshNoStrategiesFoundTextVisibility;

            _favoriteStrategyProviderRepository.IsReadyChanged -=
                RefreshNoStrategiesFoundTextVisibility;

            _filteredBySearchRepositoryItemsCollection.Changed -= RefreshNoStrategiesFoundTextVisibility;

            _strategyProvidersViewModeService.UseCardChanged -= OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged -= OnSearchStringChanged;
            _currentAccountIsSharedWithMeValueSource.Invalidated -= RefreshToolbarItems;

            _favoriteStrategyProviderRepository.IsReadyChanged -= Refresh;

            _favoriteStrategyProviderRepository
               .StrategyProviders.Changed -= Refresh;

            _currentAccountIsSharedWithMeValueSource.Dispose();
            _filteredBySearchRepositoryItemsCollection.Dispose();
            _toolbarItemViewModels.DisposeAll();
            SearchViewModel.Dispose();
            StrategyProviders.Dispose();
        }

        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly IFavoriteStrategyProviderRepository _favoriteStrategyProviderRepository;
        private readonly IFilteredRepositoryItemsCollection<IStrategyProvider>
            _filteredBySearchRepositoryItemsCollection;
        private readonly ICalculatedField<bool> _isLoading;
        private readonly ICalculatedField<bool> _isNoStrategiesFoundTextVisibleField;
        private readonly ICalculatedField<bool> _isViewModeUseCardField;
        private readonly ICalculatedField<string> _strategyProvidersCountBadgeTextField;
        private readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;
        private readonly ICalculatedField<IReadOnlyCollection<IToolbarItemViewModel>> _toolbarItemsField;
        private readonly IReadOnlyCollection<IToolbarItemViewModel> _toolbarItemViewModels;
        /// <summary>
        /// One static empty array is shared by all instances and returned whenever the toolbar is
        /// hidden.
        /// </summary>
        private static readonly IReadOnlyCollection<IToolbarItemViewModel> _emptyToolbarItemsList =
            Array.Empty<IToolbarItemViewModel>();
    }
}
