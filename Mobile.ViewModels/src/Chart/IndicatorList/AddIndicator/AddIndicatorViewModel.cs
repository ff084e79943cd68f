/*
 * Screen model for finding and adding an indicator, showing either a grouped tree of all
 * indicators or a flat list filtered by the typed text. The FilterText setter writes a thread-safe
 * field whose change callback pushes the pattern into the shared IIndicatorFilter and recomputes
 * both visibility flags. InitializeAsync builds the two item collections once and may register the
 * screen as opened over a full-screen chart. Dispose reverses that registration and releases the
 * collections, so it must run after initialization for the pairing to hold.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorViewModel : PageViewModel<AddIndicatorViewModelParameters>, IAddIndicatorViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        /// <summary>
        /// Thread-safe backing for FilterText; every Set runs OnFilterTextChanged, so the filter
        /// pattern and visibility flags follow each edit.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _filterText;
        private readonly IIndicatorCollectionFactory _indicatorCollectionFactory;
        /// <summary>
        /// Created once in the constructor from the injected factory, so this view model owns the
        /// filter whose pattern it sets and hands the same instance to the filtered collection.
        /// </summary>
        private readonly IIndicatorFilter _indicatorFilter;
        private readonly IIndicatorTreeViewModelFactory _indicatorTreeViewModelFactory;
        private readonly ICalculatedField<bool> _isFilteredListVisible;
        private readonly ICalculatedField<bool> _isGroupedListVisible;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly ISymbolContext _symbolContext;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private IFilteredRepositoryItemsCollection<IndicatorMetadata> _filteredIndicators;
        private UIThreadCollection<IIndicatorItemViewModelBase> _filteredIndicatorViewModels;
        private IExpandableCollectionAdapter _groupedIndicators;
        private IList<IAddIndicatorGroupViewModel> _groupViewModels;
        /// <summary>
        /// Guards TryToCreateInnerViewModels so the collections are built only once even if
        /// initialization repeats.
        /// </summary>
        private bool _innerViewModelsCreated;
        /// <summary>
        /// Copied from the parameters in InitializeAsync; Dispose reads it to send
        /// NotifyScreenClosed only when NotifyScreenOpened was sent.
        /// </summary>
        private bool _isOpenedFromFullScreenChart;
        private IExpandableCollectionAdapter? _mainThreadExpandableCollectionAdapter;

        public override string AnalyticScreenId { get; } = "FindAndAddIndicator";

        public AddIndicatorViewModel(
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIndicatorCollectionFactory indicatorCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IIndicatorFilter> indicatorFilterFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IIndicatorTreeViewModelFactory indicatorTreeViewModelFactory,
            IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            ICloseScreenServiceFactory closeScreenServiceFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _symbolContext = symbolContext;
            _indicatorCollectionFactory = indicatorCollectionFactory;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _indicatorFilter = indicatorFilterFactory.Create();
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _indicatorTreeViewModelFactory = indicatorTreeViewModelFactory;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;

            _filterText = MobileThreadSafeFields.CreateMutable<string>(this, OnFilterTextChanged);

            _isGroupedListVisible = CalculatedFields.CreateCalculatedField<bool>(
                this,
                nameof(IsGroupedListVisible),
                GetGroupedListVisibility);

            _isFilteredListVisible = CalculatedFields.CreateCalculatedField<bool>(
                this,
                nameof(IsFilteredListVisible),
                GetFilteredListVisibility);

            // The close-screen service is created last, with this view model, and later handed to
            // every item so adding an indicator can close this screen.
            ClearFilterCommand = new MobileRelayCommand(ClearFilter);
            _closeScreenService =
                closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this);
        }

        public override string Title => MobileStrings.AddIndicator;

        public string FilterText
        {
            get => _filterText.Get();
            set => _filterText.Set(value);
        }

        /// <summary>
        /// Null until InitializeAsync runs, which is why Dispose uses null-conditional calls on it.
        /// </summary>
        public UIThreadCollection<IIndicatorItemViewModelBase> FilteredIndicators
        {
            get => _filteredIndicatorViewModels;
            private set => SetProperty(ref _filteredIndicatorViewModels, value);
        }

        public bool IsGroupedListVisible => _isGroupedListVisible.Value;

        public bool IsFilteredListVisible => _isFilteredListVisible.Value;

        public IExpandableCollectionAdapter GroupedIndicators
        {
            get => _groupedIndicators;
            private set => SetProperty(ref _groupedIndicators, value);
        }

        public IMobileCommand ClearFilterCommand { get; }

        /// <summary>
        /// Runs the base initialization first, then builds the lists, then records whether the
        /// screen sits over a full-screen chart and, if so, registers it with the service that
        /// tracks such screens.
        /// </summary>
        protected override async Task InitializeAsync(
            AddIndicatorViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            TryToCreateInnerViewModels();

            _isOpenedFromFullScreenChart = parameters.IsOpenedFromFullScreenChart;

            if (_isOpenedFromFullScreenChart)
            {
                _openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
            }
        }

        /// <summary>
        /// Setting null goes through the same callback as typing, so the pattern is cleared and the
        /// grouped list becomes visible again.
        /// </summary>
        private void ClearFilter()
        {
            FilterText = null;
        }

        /// <summary>
        /// Grouped view is shown for a null or empty filter; for "rsi" it hides.
        /// </summary>
        private bool GetGroupedListVisibility()
        {
            return _filterText.Get().IsNullOrEmpty();
        }

        /// <summary>
        /// Flat filtered view is shown once the text has characters, as reported by HasChars.
        /// </summary>
        private bool GetFilteredListVisibility()
        {
            return _filterText.Get().HasChars();
        }

        /// <summary>
        /// Order matters: the pattern is set before the flags refresh, so the filtered list already
        /// uses the new pattern when it becomes visible.
        /// </summary>
        private void OnFilterTextChanged(string? latestValue)
        {
            _indicatorFilter.SetPattern(latestValue);
            _isGroupedListVisible.Refresh();
            _isFilteredListVisible.Refresh();
        }

        /// <summary>
        /// Visibility is refreshed on every call, even when the collections already exist, so a
        /// repeated initialization still picks up the current filter text.
        /// </summary>
        private void TryToCreateInnerViewModels()
        {
            _isGroupedListVisible.Refresh();
            _isFilteredListVisible.Refresh();

            if (_innerViewModelsCreated)
            {
                return;
            }

            _groupViewModels = _indicatorCollectionFactory.CreateGroupedViewModels(
                _symbolContext,
                _closeScreenService,
                _mainThreadIndicatorService,
                _chartFramePeriodContext,
                _chartJsonContext);
            // The group view models are wrapped in an expandable adapter and exposed as a
            // UI-thread collection; both the wrapper and the adapter are disposed separately in
            // Dispose.
            _mainThreadExpandableCollectionAdapter =
                _expandableCollectionAdapterFactory.Create<IIndicatorItemViewModelBase>(_groupViewModels);
            GroupedIndicators = _mainThreadExpandableCollectionAdapter.AsUIThreadCollection();

            // The plain indicator list is wrapped as a main-thread repository collection and
            // filtered by _indicatorFilter, the instance OnFilterTextChanged updates.
            _filteredIndicators = _filteredRepositoryItemsCollectionFactory
                                 .Create(
                                      new RepositoryItemsCollection<IndicatorMetadata>(
                                          _indicatorCollectionFactory.CreatePlainList(),
                                          ThreadKind.MainThread),
                                      _indicatorFilter);
            // Each metadata entry that passes the filter is mapped to an item view model that
            // shares this screen's chart contexts and close-screen service.
            FilteredIndicators = _viewModelCollectionFactory
                                .Create(
                                     _filteredIndicators,
                                     md => _indicatorTreeViewModelFactory.CreateItemViewModel(
                                         _mainThreadIndicatorService,
                                         md,
                                         _symbolContext,
                                         _closeScreenService,
                                         _chartFramePeriodContext,
                                         _chartJsonContext))
                                .AsUIThreadCollection();

            _innerViewModelsCreated = true;
        }

        /// <summary>
        /// Releases in a fixed order: the full-screen unregister, the command, the grouped wrapper,
        /// then the adapter and group models, the filtered source and its view-model projection,
        /// the filter field, and finally the base.
        /// </summary>
        public override void Dispose()
        {
            if (_isOpenedFromFullScreenChart)
            {
                _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            }

            ClearFilterCommand.Dispose();

            GroupedIndicators?.Dispose();
            _mainThreadExpandableCollectionAdapter?.Dispose();
            _groupViewModels?.DisposeAll();

            _filteredIndicators?.Dispose();
            FilteredIndicators?.Dispose();

            _filterText.Dispose();

            base.Dispose();
        }
    }
}
