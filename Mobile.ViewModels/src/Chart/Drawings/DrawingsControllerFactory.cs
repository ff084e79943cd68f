/*
 * Builds drawings controllers for chart panels. The instance is exported as a singleton and
 * receives the shared services once through its constructor. Each Create call combines them with
 * the per-panel arguments into a new DrawingsController: the drawings view, the sized view, the
 * panel context, and a filter deciding which drawings the panel shows. No service is invoked here.
 * The factories, including those keyed by IPanelContext or IMainThreadDrawingRepository, and the
 * lazy collection view model factory are passed on unapplied, so whatever they build is built by
 * the controller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings.Magnet;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Vibration;
using System;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.Singleton, "Chart", new[] { typeof(IDrawingsControllerFactory) })]
    public class DrawingsControllerFactory : IDrawingsControllerFactory
    {
        // Kept as a Lazy and handed over as is. This class never reads Value, so the wrapped
        // factory is not created when this factory is.
        private readonly Lazy<IDrawingCollectionViewModelFactory> _drawingCollectionViewModelFactory;
        private readonly IDrawingPlacementStrategyProvider _drawingPlacementStrategyProvider;
        // Takes a main-thread drawing repository and yields a placement synchronization service.
        // Create supplies no repository, so that argument has to come from the controller.
        private readonly IFactory<IMainThreadDrawingRepository, IDrawingPlacementSynchronizationService> _drawingPlacementSynchronizationServiceFactory;
        private readonly IGestureCoordinator _gestureCoordinator;
        private readonly IRenderingModelInteractionStrategyProvider _interactionStrategyProvider;
        private readonly ILongTapGestureRecognizerFactory _longTapGestureRecognizerFactory;
        // Keyed by IPanelContext, like the transformations provider factory, so a calculator can
        // be made for the panel whose context is passed to Create.
        private readonly IFactory<IPanelContext, IMagneticPixelCoordinatesCalculator> _magneticPixelCoordinatesCalculatorFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INavigationService _navigationService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IUIThreadRenderingModelRepositoryFactory _renderingModelRepositoryFactory;
        private readonly ISelectedShapeService _selectedShapeService;
        private readonly IShapeMovingStrategy _shapeMovingStrategy;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly ITouchGestureRecognizerFactory _touchGestureRecognizerFactory;
        private readonly IFactory<IPanelContext, IUIThreadTransformationsProvider> _uiThreadTransformationsProviderFactory;
        private readonly IVibrationService _vibrationService;

        // Stores each parameter in its same-named field. The assignment order differs from the
        // parameter order and has no effect.
        public DrawingsControllerFactory(
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ILongTapGestureRecognizerFactory longTapGestureRecognizerFactory,
            ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IShapeMovingStrategy shapeMovingStrategy,
            IRenderingModelInteractionStrategyProvider interactionStrategyProvider,
            IFactory<IPanelContext, IUIThreadTransformationsProvider> uiThreadTransformationsProviderFactory,
            IUIThreadRenderingModelRepositoryFactory renderingModelRepositoryFactory,
            ISelectedShapeService selectedShapeService,
            INavigationService navigationService,
            IDrawingPlacementStrategyProvider drawingPlacementStrategyProvider,
            IFactory<IMainThreadDrawingRepository, IDrawingPlacementSynchronizationService> drawingPlacementSynchronizationServiceFactory,
            IVibrationService vibrationService,
            IGestureCoordinator gestureCoordinator,
            IFactory<IPanelContext, IMagneticPixelCoordinatesCalculator> magneticPixelCoordinatesCalculatorFactory,
            Lazy<IDrawingCollectionViewModelFactory> drawingCollectionViewModelFactory)
        {
            _uiThreadTransformationsProviderFactory = uiThreadTransformationsProviderFactory;
            _renderingModelRepositoryFactory = renderingModelRepositoryFactory;
            _selectedShapeService = selectedShapeService;
            _navigationService = navigationService;
            _drawingPlacementStrategyProvider = drawingPlacementStrategyProvider;
            _drawingPlacementSynchronizationServiceFactory = drawingPlacementSynchronizationServiceFactory;
            _vibrationService = vibrationService;
            _gestureCoordinator = gestureCoordinator;
            _magneticPixelCoordinatesCalculatorFactory = magneticPixelCoordinatesCalculatorFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _longTapGestureRecognizerFactory = longTapGestureRecognizerFactory;
            _touchGestureRecognizerFactory = touchGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _shapeMovingStrategy = shapeMovingStrategy;
            _interactionStrategyProvider = interactionStrategyProvider;
        }

        // Returns a new controller on every call and caches nothing. Two calls for the same panel
        // yield two independent controllers that share the singleton's services.
        public IDrawingsController Create(
            IDrawingsView drawingsView,
            IViewWithSize viewWithSize,
            IPanelContext panelContext,
            IDrawingRenderingModelFilter drawingRenderingModelFilter)
        {
            // The argument list is positional and must stay in step with DrawingsController's
            // constructor. Here viewWithSize comes before drawingsView, the reverse of Create's
            // own parameters. The shared services follow in a fixed order that is unrelated to the
            // field order.
            return new DrawingsController(
                viewWithSize,
                drawingsView,
                panelContext,
                drawingRenderingModelFilter,
                _uiThreadTransformationsProviderFactory,
                _shapeMovingStrategy,
                _interactionStrategyProvider,
                _singleTapGestureRecognizerFactory,
                _longTapGestureRecognizerFactory,
                _touchGestureRecognizerFactory,
                _singlePointerScrollGestureRecognizerFactory,
                _privateCancellationTokenFactory,
                _selectedShapeService,
                _renderingModelRepositoryFactory,
                _navigationService,
                _mainThreadDispatcher,
                _drawingPlacementStrategyProvider,
                _drawingPlacementSynchronizationServiceFactory,
                _vibrationService,
                _gestureCoordinator,
                _magneticPixelCoordinatesCalculatorFactory,
                _drawingCollectionViewModelFactory);
        }
    }
}
