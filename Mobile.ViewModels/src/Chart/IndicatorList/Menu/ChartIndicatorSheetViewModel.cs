/*
 * Backs the chart's indicator sheet: a list of recently used indicators plus Search and Edit
 * commands that open the add-indicator and indicator-collection screens. The recently used list is
 * a sorted view-model collection built from the recently used service's items, newest first. It is
 * built only when Initialize is called; before that, order changes from the service have no
 * effect. Whether the list is visible follows the service's item count through a calculated field
 * that is refreshed on each item change. Dispose detaches from the service events and disposes the
 * list and both commands.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public sealed class ChartIndicatorSheetViewModel : ViewModel, IChartIndicatorSheetViewModel
    {
        private readonly IAddIndicatorViewModelFactory _addIndicatorViewModelFactory;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IIndicatorCollectionViewModelFactory _indicatorCollectionViewModelFactory;
        /// <summary>
        /// Cached flag for whether any recently used indicator exists; it is recomputed only when
        /// Refresh is called on it.
        /// </summary>
        private readonly ICalculatedField<bool> _isRecentlyUsedIndicatorsVisible;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly INavigationService _navigationService;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        private readonly ISymbolContext _symbolContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IIndicatorSheetItemViewModelFactory _viewModelFactory;

        /// <summary>
        /// Null until Initialize runs; kept so that order changes from the service can re-sort it
        /// in place.
        /// </summary>
        private ISortedViewModelCollection<IChartRecentlyUsedIndicatorViewModel> _recentlyUsedIndicatorsSorted;

        public ChartIndicatorSheetViewModel(IMainThreadIndicatorService mainThreadIndicatorService, IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService, IIndicatorSheetItemViewModelFactory viewModelFactory,
            INavigationService navigationService, IViewModelCollectionFactory viewModelCollectionFactory,
            IAddIndicatorViewModelFactory addIndicatorViewModelFactory, IIndicatorCollectionViewModelFactory indicatorCollectionViewModelFactory)
        {
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            // Subscribed here, before the list exists, and removed in Dispose; the handler copes
            // with the list still being null.
            _recentlyUsedIndicatorsService.OrderChanged += OnRecentlyUsedIndicatorsOrderChanged;
            _viewModelFactory = viewModelFactory;
            _navigationService = navigationService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            _threadSafeChartContext = threadSafeChartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _symbolContext = symbolContext;
            _addIndicatorViewModelFactory = addIndicatorViewModelFactory;
            _indicatorCollectionViewModelFactory = indicatorCollectionViewModelFactory;
            // The field is tied to this view model under the IsRecentlyUsedIndicatorsVisible
            // property name and computes its value with CalculateIsIndicatorsVisible.
            _isRecentlyUsedIndicatorsVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsRecentlyUsedIndicatorsVisible), CalculateIsIndicatorsVisible);
            Search = new MobileRelayCommand(ExecuteSearchCommand);
            Edit = new MobileRelayCommand(ExecuteEditCommand);
        }

        public bool IsRecentlyUsedIndicatorsVisible => _isRecentlyUsedIndicatorsVisible.Value;

        /// <summary>
        /// Null until Initialize; a change notification is raised once it is set.
        /// </summary>
        public UIThreadCollection<IChartRecentlyUsedIndicatorViewModel> RecentlyUsedIndicators { get; private set; }
        public IMobileCommand Search { get; }
        public IMobileCommand Edit { get; }

        public void Initialize()
        {
            PrepareRecentlyUsedIndicators();
        }

        private void OnRecentlyUsedIndicatorsOrderChanged()
        {
            // Re-sorts with the comparer given when the collection was created, so the entry with
            // the latest timestamp moves to the top.
            _recentlyUsedIndicatorsSorted?.Sort();
        }

        private bool CalculateIsIndicatorsVisible()
        {
            return _recentlyUsedIndicatorsService.Items.Count > 0;
        }

        private void PrepareRecentlyUsedIndicators()
        {
            // This guard makes repeated Initialize calls build the list only once and subscribe to
            // item changes only once.
            if (RecentlyUsedIndicators != null)
            {
                return;
            }

            var recentlyUsedIndicators = _recentlyUsedIndicatorsService.Items;
            // Each service item becomes an item view model through the sheet item factory and
            // shares this sheet's indicator service and chart contexts. The comparer orders the
            // items by descending timestamp.
            var recentlyUsedIndicatorsSorted = _viewModelCollectionFactory.CreateSorted(recentlyUsedIndicators, item =>
                _viewModelFactory.CreateItemViewModel(_mainThreadIndicatorService, item, _symbolContext, _threadSafeChartContext,
                    _chartFramePeriodContext, _chartJsonContext), new IndicatorMetadataItemComparer());
            _recentlyUsedIndicatorsSorted = recentlyUsedIndicatorsSorted;
            RecentlyUsedIndicators = _recentlyUsedIndicatorsSorted.AsUIThreadCollection();
            // Raised by hand because the property has an auto-implemented private setter that does
            // not notify.
            RaisePropertyChanged(nameof(RecentlyUsedIndicators));
            _recentlyUsedIndicatorsService.Items.Changed += RecentlyUsedIndicatorsChanged;
            // Refreshed after subscribing, so that visibility reflects the items already present
            // at this point.
            _isRecentlyUsedIndicatorsVisible.Refresh();
        }

        private void RecentlyUsedIndicatorsChanged()
        {
            _isRecentlyUsedIndicatorsVisible.Refresh();
        }

        private void ExecuteSearchCommand()
        {
            var parameters = new AddIndicatorViewModelParameters {IsOpenedFromFullScreenChart = true};
            // Resets the selected sheet context to null before navigating.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            var addIndicatorViewModel = _addIndicatorViewModelFactory.Create(_mainThreadIndicatorService, _chartFramePeriodContext,
                _chartJsonContext, _symbolContext);
            // Initialization is started but not awaited before the screen is pushed. The
            // parameters mark that the screen was opened from the full-screen chart.
            addIndicatorViewModel.InitializeAsync(parameters);
            _navigationService.Push(addIndicatorViewModel);
        }

        private void ExecuteEditCommand()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            var indicatorCollection = _indicatorCollectionViewModelFactory.Create(_mainThreadIndicatorService, _chartFramePeriodContext,
                _chartJsonContext, _symbolContext, _threadSafeChartContext);
            // The collection screen takes no parameters, so an empty parameter object is passed.
            indicatorCollection.InitializeAsync(new EmptyViewModelParameter());
            _navigationService.Push(indicatorCollection);
        }

        public void Dispose()
        {
            _recentlyUsedIndicatorsService.OrderChanged -= OnRecentlyUsedIndicatorsOrderChanged;
            // Unsubscribed even if Initialize never ran; removing a handler that was never added
            // leaves the delegate unchanged.
            _recentlyUsedIndicatorsService.Items.Changed -= RecentlyUsedIndicatorsChanged;
            // The null check covers a sheet that is disposed before Initialize built the list.
            RecentlyUsedIndicators?.Dispose();
            ((IDisposable) Search).Dispose();
            ((IDisposable) Edit).Dispose();
        }
    }
}
