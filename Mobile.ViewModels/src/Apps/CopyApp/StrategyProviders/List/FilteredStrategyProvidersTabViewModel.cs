/*
 * Presents the filtered list of strategy providers to the UI. It wraps the repository's collection
 * as item view models on the UI thread, and it derives flags for the empty-result text, card mode,
 * footer visibility and toolbar items. The constructor wires repository, view-mode, search and
 * shared-account events to handlers, and each handler refreshes one derived value or pushes state
 * onward. Search text flows from the search view model into the filter settings storage through
 * SetSearchText. Dispose first removes all seven subscriptions, then clears the stored search
 * text, cancels pending loads and disposes the children this instance created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Core.Binding.Core;
using Core.Container;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Analytic;
using Core.Tools.Extensions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    [Export(InstanceKind.PerAppInstance, "Copy", typeof(IFilteredStrategyProvidersTabViewModel))]
    public sealed class FilteredStrategyProvidersTabViewModel : ViewModel, IFilteredStrategyProvidersTabViewModel
    {
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
        private readonly IFilteredStrategySortingNotificationService _filteredStrategySortingNotificationService;
        /// <summary>
        /// Read from the source once in the constructor, so later loads pass this token without
        /// touching the source, which Dispose cancels.
        /// </summary>
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        private readonly IMobileThreadSafeField<bool> _isFooterVisible;
        private readonly ICalculatedField<bool> _isNoStrategiesFoundTextVisibleField;
        private readonly ICalculatedField<bool> _isViewModeUseCardField;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        private readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;
        private readonly ICalculatedField<IReadOnlyCollection<IToolbarItemViewModel>> _toolbarItemsField;
        private readonly IReadOnlyCollection<IToolbarItemViewModel> _toolbarItemViewModels;
        /// <summary>
        /// A shared, immutable empty list that CalculateToolbarItems returns when the current
        /// account is shared with the user.
        /// </summary>
        private static readonly IReadOnlyCollection<IToolbarItemViewModel> _emptyToolbarItemsList = Array.Empty<IToolbarItemViewModel>();

        public FilteredStrategyProvidersTabViewModel(
            [NotNull] IFilteredStrategyProviderRepository filteredStrategyProviderRepository,
            [NotNull] IViewModelCollectionFactory viewModelCollectionFactory,
            [NotNull] IFactory<IStrategyProvider, bool, IStrategyProviderListItemViewModel> viewModelFactory,
            [NotNull] IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            [NotNull] IFactory<IStrategyProvidersTabFooterViewModel> footerViewModelFactory,
            [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
            [NotNull] IStrategyProvidersViewModeService strategyProvidersViewModeService,
            [NotNull] IFactory<IStrategyProvidersSearchToolbarItemViewModel> strategyProvidersSearchToolbarItemViewModelFactory,
            [NotNull] IFactory<IStrategyProvidersToolbarMenuItemViewModel> strategyProvidersMenuItemViewModelFactory,
            [NotNull] IFactory<IStrategyProvidersTabSearchViewModel> strategyProvidersTabSearchViewModelFactory,
            [NotNull] IFilteredStrategySortingNotificationService filteredStrategySortingNotificationService,
            [NotNull] IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            [NotNull] IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
        {
            _strategyProvidersViewModeService = strategyProvidersViewModeService;
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
            _instanceCancellationTokenSource = new CancellationTokenSource();
            _filteredStrategySortingNotificationService = filteredStrategySortingNotificationService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;

            // True only when the repository is ready, not loading and holds zero providers. During
            // a load this stays false even if the list is momentarily empty.
            _isNoStrategiesFoundTextVisibleField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsNoStrategiesFoundTextVisible),
                () => _filteredStrategyProviderRepository.IsReady && !_filteredStrategyProviderRepository.IsLoading && _filteredStrategyProviderRepository.StrategyProviders.IsEmpty());

            _isViewModeUseCardField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsViewModeUseCard),
                () => _strategyProvidersViewModeService.UseCard);

            // Both toolbar items are created once and owned here, and Dispose disposes them. The
            // calculated field below only switches between this array and the empty list.
            _toolbarItemViewModels = new IToolbarItemViewModel[]
            {
                strategyProvidersSearchToolbarItemViewModelFactory.Create(),
                strategyProvidersMenuItemViewModelFactory.Create()
            };

            // OnToolbarItemsChanged is passed in so that a recalculated item set surfaces to the
            // tab host as the ToolbarItemsChanged event.
            _toolbarItemsField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(TabToolbarItemViewModelCollection),
                CalculateToolbarItems,
                OnToolbarItemsChanged);

            _isFooterVisible = MobileThreadSafeFields.CreateMutable<bool>(this);
            ShowMoreCommand = mobileRelayCommandFactory.Create(ShowMoreStrategyProviders, true);
            // Each domain provider is mapped to a list item view model with the flag set to false,
            // and the result is exposed as a UI-thread collection.
            StrategyProviders = viewModelCollectionFactory.Create(_filteredStrategyProviderRepository.StrategyProviders,
                strategyProvider => viewModelFactory.Create(strategyProvider, false)).AsUIThreadCollection();
            SearchViewModel = strategyProvidersTabSearchViewModelFactory.Create();
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_filteredStrategyProviderRepository);
            FooterViewModel = footerViewModelFactory.Create();
            // Subscriptions come after every field and property is assigned, so a handler that
            // fires at once finds all of them set.
            _filteredStrategyProviderRepository.StrategyProviders.Changed += OnStrategyProvidersChanged;
            _filteredStrategyProviderRepository.SortingApplied += OnSortingApplied;
            _filteredStrategyProviderRepository.IsLoadingChanged += RefreshNoStrategiesFoundTextVisibility;
            _filteredStrategyProviderRepository.IsReadyChanged += RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged += OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged += SetSearchText;
            _currentAccountIsSharedWithMeValueSource.Invalidated += RefreshToolbarItems;
            // Sets footer visibility from the current contents. Without this call, IsFooterVisible
            // keeps its initial value until the first Changed event.
            UpdateFooterViewModel();
        }

        public bool IsNoStrategiesFoundTextVisible => _isNoStrategiesFoundTextVisibleField.Value;
        public bool IsViewModeUseCard => _isViewModeUseCardField.Value;
        public bool IsFooterVisible
        {
            get => _isFooterVisible.Get();
            private set => _isFooterVisible.Set(value);
        }
        public UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        public string AnalyticScreenId => "StrategyProviders";
        public IMobileCommand ShowMoreCommand { get; }
        public string Title => MobileStrings.Strategies;
        public string TabInfoMessage => null;
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _toolbarItemsField.Value;
        public IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
        public IStrategyProvidersTabFooterViewModel FooterViewModel { get; }
        public event Action ToolbarItemsChanged;

        private IReadOnlyCollection<IToolbarItemViewModel> CalculateToolbarItems()
        {
            // The value is a nullable bool. Only true hides the items, so false and an unknown
            // null both show the search and menu items.
            var isSharedWithMe = _currentAccountIsSharedWithMeValueSource.Value;
            return isSharedWithMe == true
                ? _emptyToolbarItemsList
                : _toolbarItemViewModels;
        }

        private void OnToolbarItemsChanged()
        {
            ToolbarItemsChanged.Raise();
        }

        private void RefreshToolbarItems()
        {
            _toolbarItemsField.Refresh();
        }

        private void OnStrategyProvidersChanged()
        {
            // A content change can affect both the empty-result text and the footer, so both are
            // recomputed.
            _isNoStrategiesFoundTextVisibleField.Refresh();
            UpdateFooterViewModel();
        }

        private void RefreshNoStrategiesFoundTextVisibility()
        {
            _isNoStrategiesFoundTextVisibleField.Refresh();
        }

        private void OnSortingApplied()
        {
            _filteredStrategySortingNotificationService.ShowNotification();
        }

        private void OnViewModeUseCardChanged()
        {
            _isViewModeUseCardField.Refresh();
        }

        private void UpdateFooterViewModel()
        {
            // The footer shows whenever at least one provider is listed. Whether more can be
            // loaded is tracked by the footer view model itself.
            IsFooterVisible = _filteredStrategyProviderRepository.StrategyProviders.Any();
        }

        private async void ShowMoreStrategyProviders()
        {
            // Returns early when there are no more pages or a load is already running, so repeated
            // taps do not start overlapping loads.
            if (!_filteredStrategyProviderRepository.CanLoadMore || _filteredStrategyProviderRepository.IsLoading)
            {
                return;
            }

            // The instance token ends this load when the tab is disposed.
            await _filteredStrategyProviderRepository.LoadMoreAsync(_instanceCancellationToken);
        }

        private void SetSearchText(string searchText)
        {
            // Skips identical text, so re-applying the same settings is avoided. For example,
            // Dispose passing an empty string when the stored text is already empty does nothing.
            // A stored null differs from an empty string, so clearing from null still applies.
            if (_strategyProvidersFilterSettingsStorage.CurrentSettings.SearchText == searchText)
            {
                return;
            }

            // Copies the current settings to an immutable record and changes only SearchText, so
            // the other filter settings carry over.
            var newSetting = _strategyProvidersFilterSettingsStorage.CurrentSettings.ToImmutable() with
            {
                SearchText = searchText
            };

            _strategyProvidersFilterSettingsStorage.ApplySettings(newSetting);
        }

        public void Dispose()
        {
            _filteredStrategyProviderRepository.StrategyProviders.Changed -= OnStrategyProvidersChanged;
            _filteredStrategyProviderRepository.SortingApplied -= OnSortingApplied;
            _filteredStrategyProviderRepository.IsLoadingChanged -= RefreshNoStrategiesFoundTextVisibility;
            _filteredStrategyProviderRepository.IsReadyChanged -= RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged -= OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged -= SetSearchText;
            _currentAccountIsSharedWithMeValueSource.Invalidated -= RefreshToolbarItems;
            // Runs after the unsubscriptions so the stored search text is reset without reacting
            // to it here. This keeps the text from lingering in the injected settings storage
            // after this tab is gone.
            SetSearchText(string.Empty); //clear search filter
            _currentAccountIsSharedWithMeValueSource.Dispose();
            // Cancellation comes before the children are disposed, so any pending LoadMoreAsync is
            // signalled to stop first.
            _instanceCancellationTokenSource.CancelAndDispose();
            FooterViewModel.Dispose();
            ShowMoreCommand.Dispose();
            LoadingStatusViewModel.Dispose();
            SearchViewModel.Dispose();
            _toolbarItemViewModels.DisposeAll();
            StrategyProviders.Dispose();
            _isFooterVisible.Dispose();
        }
    }
}
