/*
 * Builds AddIndicatorViewModel instances by combining container-supplied services, held for the
 * factory's lifetime, with the chart-specific contexts passed to each Create call. The screen's
 * constructor has many dependencies, and only four of them vary per chart. Those four arrive with
 * the call, and the rest come from fields.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// Registered with the container under IAddIndicatorViewModelFactory, so callers depend on the
    /// interface and never construct the view model directly.
    /// </summary>
    [Export(typeof(IAddIndicatorViewModelFactory))]
    public class AddIndicatorViewModelFactory : IAddIndicatorViewModelFactory
    {
        private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly IIndicatorCollectionFactory _indicatorCollectionFactory;
        /// <summary>
        /// Stored as a factory rather than a filter, because each created view model calls Create
        /// on it in its own constructor to obtain the filter whose pattern it sets.
        /// </summary>
        private readonly IFactory<IIndicatorFilter> _indicatorFilterFactory;
        private readonly IIndicatorTreeViewModelFactory _indicatorTreeViewModelFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

        public AddIndicatorViewModelFactory(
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
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _indicatorCollectionFactory = indicatorCollectionFactory;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _indicatorFilterFactory = indicatorFilterFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _indicatorTreeViewModelFactory = indicatorTreeViewModelFactory;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _closeScreenServiceFactory = closeScreenServiceFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// The per-chart inputs are the indicator service, frame-period context, JSON context and
        /// symbol context, and each call yields a new view model bound to them. Nothing is cached
        /// between calls.
        /// </summary>
        public IAddIndicatorViewModel Create(
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext)
        {
            // Argument order follows the AddIndicatorViewModel constructor rather than this
            // class's fields, so adding or reordering a dependency there requires the same change
            // here.
            return new AddIndicatorViewModel(
                mainThreadIndicatorService,
                chartFramePeriodContext,
                chartJsonContext,
                symbolContext,
                _mainThreadDispatcher,
                _privateCancellationTokenFactory,
                _indicatorCollectionFactory,
                _expandableCollectionAdapterFactory,
                _filteredRepositoryItemsCollectionFactory, 
                _indicatorFilterFactory,
                _viewModelCollectionFactory,
                _indicatorTreeViewModelFactory,
                _openedFromFullScreenChartScreensService,
                _closeScreenServiceFactory,
                _validationAdapterFactory);
        }
    }
}
