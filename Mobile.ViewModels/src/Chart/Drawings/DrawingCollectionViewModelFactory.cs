/*
 * Creates DrawingCollectionViewModel instances. The container builds one factory and hands it the
 * services that every drawing list shares. Create adds the three values that differ per chart: the
 * drawing repository and the period and plot-type contexts. It then passes all sixteen values to
 * the view model constructor.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic;
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Registered as a single instance, so every view model it creates receives the same service
    /// objects held in these fields.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDrawingCollectionViewModelFactory))]
    public class DrawingCollectionViewModelFactory : IDrawingCollectionViewModelFactory
    {
        /// <summary>
        /// Each field is stored once by the constructor and passed unchanged to every created view
        /// model; the factory itself calls none of them.
        /// </summary>
        private readonly IAnalyticService _analyticService;
        private readonly IFullScreenChartSymbolProvider _chartSymbolProvider;
        private readonly IDialogService _dialogService;
        private readonly IDrawingFilterFactory _drawingFilterFactory;
        private readonly IFactory<IMainThreadDrawing, IMainThreadDrawingRepository, IDrawingViewModel> _drawingViewModelFactory;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISelectDrawingTypeDialogService _selectDrawingTypeDialogService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

        /// <summary>
        /// Takes every view model dependency except the repository and the two chart contexts,
        /// which vary per chart and arrive through Create instead.
        /// </summary>
        public DrawingCollectionViewModelFactory(IViewModelCollectionFactory viewModelCollectionFactory,
                                                 IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                                 IFactory<IMainThreadDrawing, IMainThreadDrawingRepository, IDrawingViewModel> drawingViewModelFactory,
                                                 IMainThreadDispatcher mainThreadDispatcher,
                                                 IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                                 ISelectDrawingTypeDialogService selectDrawingTypeDialogService,
                                                 IDrawingFilterFactory drawingFilterFactory,
                                                 IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
                                                 IDialogService dialogService,
                                                 IAnalyticService analyticService,
                                                 IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
                                                 IFullScreenChartSymbolProvider chartSymbolProvider,
                                                 IValidationAdapterFactory validationAdapterFactory)
        {
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _drawingViewModelFactory = drawingViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _selectDrawingTypeDialogService = selectDrawingTypeDialogService;
            _drawingFilterFactory = drawingFilterFactory;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _dialogService = dialogService;
            _analyticService = analyticService;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _chartSymbolProvider = chartSymbolProvider;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Builds a view model for one chart; the arguments are positional and must follow the
        /// parameter order of the DrawingCollectionViewModel constructor. Nothing is initialized
        /// here: the symbol name and target drawing come later through InitializeAsync, so until
        /// then the returned list filters on a null symbol.
        /// </summary>
        public IDrawingCollectionViewModel Create(IMainThreadDrawingRepository mainThreadDrawingRepository,
                                                  IChartFramePeriodContext chartFramePeriodContext,
                                                  IChartJsonContext chartJsonContext)
        {
            // Every call allocates a new view model and the factory keeps no reference to it, so
            // disposing it is up to the caller.
            return new DrawingCollectionViewModel(
                mainThreadDrawingRepository,
                chartFramePeriodContext,
                chartJsonContext,
                _viewModelCollectionFactory,
                _filteredRepositoryItemsCollectionFactory,
                _drawingViewModelFactory,
                _mainThreadDispatcher,
                _privateCancellationTokenFactory,
                _selectDrawingTypeDialogService,
                _drawingFilterFactory,
                _expandableCollectionAdapterFactory,
                _dialogService,
                _analyticService,
                _openedFromFullScreenChartScreensService,
                _chartSymbolProvider,
                _validationAdapterFactory
            );
        }
    }
}
