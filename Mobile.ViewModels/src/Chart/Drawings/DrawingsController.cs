/*
 * Keeps a chart panel's on-screen drawing models in step with the UI-thread drawing repository,
 * and turns taps, long taps, touches and single-finger scrolls into selecting, placing, dragging
 * and opening drawings. Gesture events feed a small state machine driven by the chart's ChartMode
 * value: DragOrZoom selects on tap, DragDrawings moves or reselects the selected shape, and
 * PlaceDrawing adds points to a prototype. The rendering-model repository owns the models that the
 * view draws, per-type strategies do the geometry, and the UI-thread drawings receive the
 * resulting selection and point changes. Touch-down, scroll and touch-up share the _canScroll,
 * _isDragging and _shapeCenterOffset fields, so they must arrive in that order. Gestures are wired
 * only on a full-screen chart, and Dispose undoes every subscription the constructor makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Geometry;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.Magnet;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Vibration;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Acts as the controller, and also as the IRenderingModelService that builds rendering models
    /// for the repository it creates. All handlers here read and write the shared selection state
    /// without locks, so they are expected to run on the UI thread.
    /// </summary>
    public sealed class DrawingsController : IDrawingsController, IDisposable, IRenderingModelService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DrawingsController)); 
        
		private readonly Lazy<IDrawingCollectionViewModelFactory> _drawingCollectionViewModelFactory;
        private readonly IDrawingPlacementStrategyProvider _drawingPlacementStrategyProvider;
        private readonly IDrawingPlacementSynchronizationService _drawingPlacementSynchronizationService;
        private readonly IDrawingsView _drawingsView;
        private readonly IGestureCoordinator _gestureCoordinator;
        private readonly IRenderingModelInteractionStrategyProvider _interactionStrategyProvider;
        private readonly ILongTapGestureRecognizer _longTapGestureRecognizer;
        private readonly IMagneticPixelCoordinatesCalculator _magneticPixelCoordinatesCalculator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INavigationService _navigationService;
        private readonly IPanelContext _panelContext;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadRenderingModelRepository _renderingModelRepository;
        private readonly ISelectedShapeService _selectedShapeService;
        private readonly IShapeMovingStrategy _shapeMovingStrategy;
        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private readonly ISingleTapGestureRecognizer _singleTapGestureRecognizer;
        private readonly ITouchGestureRecognizer _touchGestureRecognizer;
        private readonly IUIThreadTransformationsProvider _transformationsProvider;
        private readonly IUIThreadDrawingRepository _uiThreadDrawingRepository;
        private readonly IVibrationService _vibrationService;
        private readonly IViewWithSize _viewWithSize;

        /// <summary>
        /// Set on touch-down when the touch lands on the selected shape (or on its frame). Only
        /// then do scrolls move the shape and touch-up write the points back to the drawing.
        /// </summary>
        private bool _canScroll;
        /// <summary>
        /// Set once a scroll has actually moved a shape and captured the gesture, and cleared on
        /// touch-up. While it is set, a tap on empty space in DragDrawings mode does not clear the
        /// selection.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Vector from the touch-down point to the selected shape's center. Scroll adds it back, so
        /// the shape keeps its position relative to the finger instead of jumping its center under
        /// the finger.
        /// </summary>
        private PixelDelta _shapeCenterOffset;
        private string _stackTrace; // for monitoring dispose

        /// <summary>
        /// Read anew on each access, so it always reflects the panel's current chart context.
        /// </summary>
        private IVariableValueSource<ChartMode> ChartModeVariableValueSource => _panelContext.ChartContext.Mode;

        public DrawingsController(IViewWithSize viewWithSize,
            IDrawingsView drawingsView,
            IPanelContext panelContext,
            IDrawingRenderingModelFilter drawingRenderingModelFilter,
            IFactory<IPanelContext, IUIThreadTransformationsProvider> transformationsProviderFactory,
            IShapeMovingStrategy shapeMovingStrategy,
            IRenderingModelInteractionStrategyProvider interactionStrategyProvider,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ILongTapGestureRecognizerFactory longTapGestureRecognizerFactory,
            ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ISelectedShapeService selectedShapeService,
            IUIThreadRenderingModelRepositoryFactory renderingModelRepositoryFactory,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IDrawingPlacementStrategyProvider drawingPlacementStrategyProvider,
            IFactory<IMainThreadDrawingRepository, IDrawingPlacementSynchronizationService> drawingPlacementSynchronizationServiceFactory,
            IVibrationService vibrationService,
            IGestureCoordinator gestureCoordinator,
            IFactory<IPanelContext, IMagneticPixelCoordinatesCalculator> magneticPixelCoordinatesCalculatorFactory,
			Lazy<IDrawingCollectionViewModelFactory> drawingCollectionViewModelFactory)
        {
            _viewWithSize = viewWithSize;
            _drawingsView = drawingsView;
            _panelContext = panelContext;
            _shapeMovingStrategy = shapeMovingStrategy;
            _interactionStrategyProvider = interactionStrategyProvider;
            _navigationService = navigationService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _drawingPlacementStrategyProvider = drawingPlacementStrategyProvider;
            // The placement synchronization service wraps the main-thread drawing repository. It
            // is used only when a prototype's placement finishes.
            _drawingPlacementSynchronizationService = drawingPlacementSynchronizationServiceFactory.Create(panelContext.ChartContext.MainThreadDrawingRepository);
            _vibrationService = vibrationService;
            _gestureCoordinator = gestureCoordinator;
			_drawingCollectionViewModelFactory=drawingCollectionViewModelFactory;
            _magneticPixelCoordinatesCalculator = magneticPixelCoordinatesCalculatorFactory.Create(panelContext);

            // This provider is created here for this panel and is disposed in Dispose, so the
            // controller owns it.
            _transformationsProvider = transformationsProviderFactory.Create(_panelContext);
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Transformation changes re-project every model into pixels. Mode changes may clear
            // the selection (see OnChartModeInvalidated).
            ChartModeVariableValueSource.Invalidated += OnChartModeInvalidated;
            _transformationsProvider.TransformationsChanged += OnTransformationsChanged;


            // Gesture recognizers exist only on a full-screen chart; otherwise these four fields
            // stay null and Dispose skips them. The tap, touch and scroll handlers also re-check
            // the chart size.
            if (panelContext.ChartContext.ChartSize == ChartSize.FullScreen)
            {
                _singleTapGestureRecognizer = singleTapGestureRecognizerFactory.Create(viewWithSize);
                _singleTapGestureRecognizer.SingleTap += OnSingleTap;

                _longTapGestureRecognizer = longTapGestureRecognizerFactory.Create(viewWithSize);
                _longTapGestureRecognizer.LongTap += OnLongTap;

                _touchGestureRecognizer = touchGestureRecognizerFactory.Create(viewWithSize);
                _touchGestureRecognizer.TouchUp += OnTouchUp;
                _touchGestureRecognizer.TouchDown += OnTouchDown;

                _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizerFactory.Create(viewWithSize);
                _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            }

            _uiThreadDrawingRepository = panelContext.ChartContext.UIThreadDrawingRepository;
            _selectedShapeService = selectedShapeService;
            // The factory receives this controller as its IRenderingModelService. The filter
            // decides which drawings become rendering models.
            _renderingModelRepository = renderingModelRepositoryFactory.Create(drawingRenderingModelFilter, _uiThreadDrawingRepository, this);
            _renderingModelRepository.Initialize();
            // These handlers are attached after Initialize, so they react only to additions and
            // removals raised after that call returns.
            _renderingModelRepository.Items.ItemsAdded += OnRenderingModelsAdded;
            _renderingModelRepository.Items.ItemsRemoved += OnRenderingModelsRemoved;

            // The view holds the live repository collection, so later additions appear without
            // resetting it. Dispose clears it with null.
            _drawingsView.SetRenderingModels(_renderingModelRepository.Items);
            _drawingsView.RequestRedraw();

            _panelContext.ChartContext.UIThreadDrawingSynchronizationService.DrawingModified += UIThreadDrawingSynchronizationServiceOnDrawingModified;
        }

        /// <summary>
        /// Waits until both the UI-thread symbol and the transformations are ready, because
        /// building pixel geometry needs both. A prototype is built by its placement strategy, and
        /// a real drawing by its interaction strategy. Either way the model's points are then
        /// written back into the drawing, and a points-changed event is raised before the model is
        /// returned.
        /// </summary>
        public async Task<IRenderingModel> CreateRenderingModelAsync(IUIThreadDrawing drawing, IPublicCancellationToken cancellationToken)
        {
            IChartSymbolWrapper symbolLookup = _panelContext.ChartContext.SymbolWrapper;
            await symbolLookup.WaitForUIThreadSymbolAsync(cancellationToken);
            await _transformationsProvider.ReadyAsync(cancellationToken);

            IRenderingModelInteractionStrategy strategy = GetInteractionStrategy(drawing.DrawingType);
            IThreadSafeChartSymbol threadSafeSymbol = symbolLookup.UIThreadSymbol.NotNull(nameof(IChartSymbolWrapper.UIThreadSymbol));
            IRenderingModel model = drawing.IsPrototype 
                ? CreatePrototypeRenderingModel(drawing, threadSafeSymbol)
                : CreateRealDrawingRenderingModel(drawing, strategy, threadSafeSymbol);

            UpdateDrawingPointsAndRaiseChanged(model, strategy, drawing);
            return model;
        }

        /// <summary>
        /// Re-applies the drawing's settings through the per-type strategy, using the current view
        /// bounds, then requests a redraw.
        /// </summary>
        public void UpdateRenderingModelSettings(IRenderingModel renderingModel, IUIThreadDrawing drawing)
        {
            IRenderingModelInteractionStrategy renderingModelInteractionStrategy = GetInteractionStrategy(renderingModel.DrawingType);
            renderingModelInteractionStrategy.UpdateRenderingModel(renderingModel, drawing, _transformationsProvider, GetScreenBounds());
            RequestRedrawAndScrollAnchorIfNeeded();
        }

        /// <summary>
        /// Recomputes the model's pixel coordinates from the drawing's stored points, the same step
        /// UpdateTransformations runs for every model.
        /// </summary>
        public void UpdateRenderingModelPixelCoordinatesFromUIThreadDrawing(IRenderingModel renderingModel, IUIThreadDrawing drawing)
        {
            IRenderingModelInteractionStrategy renderingModelInteractionStrategy = GetInteractionStrategy(renderingModel.DrawingType);
            renderingModelInteractionStrategy.HandleTransformationChanges(renderingModel, drawing, _transformationsProvider, GetScreenBounds());
            RequestRedrawAndScrollAnchorIfNeeded();
        }

        public void UpdateRenderingModelSelection(IRenderingModel selectedRenderingModel, IUIThreadDrawing uiThreadDrawing)
        {
            // Selection changes apply only on a full-screen chart, where the gesture handlers
            // exist.
            if (_panelContext.ChartContext.ChartSize != ChartSize.FullScreen)
            {
                return;
            }

            IShape shapeBefore = selectedRenderingModel.SelectedShape;
            selectedRenderingModel.Select(uiThreadDrawing.SelectedShape);
            IShape shapeAfter = selectedRenderingModel.SelectedShape;
            // Any pending drag is cancelled whenever the selection is pushed from the drawing,
            // even if nothing changed. A touch-up then leaves the drawing's points untouched.
            _canScroll = false;
            if (shapeBefore == shapeAfter)
            {
                return;
            }

            // Going from no selected shape to some shape is what enters DragDrawings mode and
            // publishes the selected id. Moving between shapes of an already selected model only
            // needs a redraw.
            if (shapeBefore == null)
            {
                ChartModeVariableValueSource.SetValue(ChartMode.DragDrawings);
                _panelContext.ChartContext.ThreadSafeChartContext.SelectedDrawingIdContext.SetValue(selectedRenderingModel.InstanceId);
            }

            _drawingsView.RequestRedraw();
        }

        [NotNull]
        private IRenderingModel CreatePrototypeRenderingModel(IUIThreadDrawing uiThreadDrawing, IThreadSafeChartSymbol threadSafeSymbol)
        {
            return GetPlacementStrategy(uiThreadDrawing.DrawingType)
                .CreatePrototypeRenderingModel(uiThreadDrawing, GetScreenBounds(), _transformationsProvider, threadSafeSymbol);
        }

        /// <summary>
        /// Only requests a redraw of the view.
        /// </summary>
        private void RequestRedrawAndScrollAnchorIfNeeded()
        {
            _drawingsView.RequestRedraw();
        }

        [NotNull]
        private IRenderingModel CreateRealDrawingRenderingModel(IUIThreadDrawing uiThreadDrawing, IRenderingModelInteractionStrategy renderingModelInteractionStrategy, IThreadSafeChartSymbol threadSafeSymbol)
        {
            // A drawing that carries OriginalDrawingId was made as a copy. Its model is built from
            // the original's model so the copy starts from the original's geometry. If the
            // original is no longer in the repository, creation falls through to the normal path
            // and the id is left as it is.
            if (uiThreadDrawing.OriginalDrawingId != null)
            {
                IUIThreadDrawing originalUiThreadDrawing = _uiThreadDrawingRepository.Items.FirstOrDefault(d => d.DrawingId == uiThreadDrawing.OriginalDrawingId);
                if (originalUiThreadDrawing != null)
                {
                    IRenderingModel newRenderingModel = renderingModelInteractionStrategy.CreateRenderingModelForDuplicatedDrawing(uiThreadDrawing, originalUiThreadDrawing, GetScreenBounds(), _transformationsProvider, threadSafeSymbol);
                    // The shape is resolved before Select is called. It is used only to decide
                    // whether the copy should take over the selection from every other drawing.
                    IShape newShape = _selectedShapeService.GetSelectedIShape(newRenderingModel, uiThreadDrawing.SelectedShape);
                    newRenderingModel.Select(uiThreadDrawing.SelectedShape);
                    if (newShape != null)
                    {
                        SelectRequiredDrawingAndDeselectOthers(newRenderingModel, newShape);
                    }

                    // Clearing the id means a later rebuild of this drawing takes the normal
                    // creation path.
                    uiThreadDrawing.NullifyOriginalDrawingId();
                    return newRenderingModel;
                }
            }

            IRenderingModel renderingModel = renderingModelInteractionStrategy.CreateRenderingModel(uiThreadDrawing, GetScreenBounds(), _transformationsProvider, threadSafeSymbol);
            renderingModel.Select(uiThreadDrawing.SelectedShape);
            return renderingModel;
        }

        /// <summary>
        /// Only vertical lines are mirrored between controllers. Notifications sent by this
        /// controller itself are ignored, so a move is not copied back onto its own model.
        /// </summary>
        private void UIThreadDrawingSynchronizationServiceOnDrawingModified(IDrawingsController sender, IRenderingModel renderingModel)
        {
            if (renderingModel.DrawingType != UIThreadDrawingType.VerticalLine)
            {
                return;
            }

            if (sender == this)
            {
                return;
            }

            // Looks up the local model with the same instance id. SingleOrDefault throws if two
            // models share an id, and a missing model means this panel does not show that line.
            DrawingModels.VerticalLine.VerticalLineRenderingModel currentModel = _renderingModelRepository.Items.SingleOrDefault(d => d.InstanceId == renderingModel.InstanceId) as DrawingModels.VerticalLine.VerticalLineRenderingModel;
            if (currentModel == null)
            {
                return;
            }

            // The cast is guarded by the VerticalLine type check above. The local model copies the
            // sender's state rather than being replaced, so the view's collection keeps the same
            // instance.
            currentModel.CopyFrom((DrawingModels.VerticalLine.VerticalLineRenderingModel)renderingModel);

            _drawingsView.RequestRedraw();
        }

        private void OnRenderingModelsAdded(IEnumerable<IRenderingModel> addedItems)
        {
            IRenderingModel[] renderingModels = addedItems.ToArray();
            _logger.Info("Added items:" + string.Join(",", renderingModels.Select(i => i.InstanceId)));
            // Only the first fully selected model among the added ones is handled; any others are
            // left as they are.
            IRenderingModel selectedRenderingModel = renderingModels.FirstOrDefault(i => i.IsEntireModelSelected());
            if (selectedRenderingModel == null)
            {
                _drawingsView.RequestRedraw();
                return;
            }

            // On a non-full-screen chart a selected addition changes no mode and requests no
            // redraw.
            if (_panelContext.ChartContext.ChartSize != ChartSize.FullScreen)
            {
                return;
            }

            // A newly added selected model becomes the only selection. A prototype then enters
            // PlaceDrawing, and a real drawing enters DragDrawings and publishes its id.
            DeselectOthers(selectedRenderingModel);
            IUIThreadDrawing drawing = GetDrawing(selectedRenderingModel.InstanceId);
            if (drawing != null)
            {
                if (drawing.IsPrototype)
                {
                    ChartModeVariableValueSource.SetValue(ChartMode.PlaceDrawing);
                }
                else
                {
                    ChartModeVariableValueSource.SetValue(ChartMode.DragDrawings);
                    _panelContext.ChartContext.ThreadSafeChartContext.SelectedDrawingIdContext.SetValue(selectedRenderingModel.InstanceId);
                }
            }
            else
            {
                // A selected model with no matching UI-thread drawing is logged with both
                // repositories' ids and the stack to help trace the mismatch. The redraw below
                // still runs.
                _logger.Info("_renderingModelRepository.Items: " + string.Join(",", _renderingModelRepository.Items.Select(x => x.InstanceId)));
                _logger.Info("_uiThreadDrawingRepository.Items: " + string.Join(",", _uiThreadDrawingRepository.Items.Select(x => x.DrawingId)));
                _logger.Info(System.Environment.StackTrace);
                _logger.DevError($"BRINOVEL-12967: Selected drawing is null; DrawingId: {selectedRenderingModel.InstanceId}");
            }

            _drawingsView.RequestRedraw();
        }

        [CanBeNull]
        private IUIThreadDrawing GetDrawing(string drawingId)
        {
            return _uiThreadDrawingRepository.Items.FirstOrDefault(drawing => drawing.DrawingId == drawingId);
        }

        /// <summary>
        /// Removing a model that was fully selected drops the chart back to DragOrZoom and clears
        /// the selection on every drawing. Removing unselected models only redraws.
        /// </summary>
        private void OnRenderingModelsRemoved(IEnumerable<IRenderingModel> removedItems)
        {
            IRenderingModel[] renderingModels = removedItems.ToArray();
            _logger.Info("Removed items:" + string.Join(",", renderingModels.Select(i => i.InstanceId)));
            if (!renderingModels.Any(i => i.IsEntireModelSelected()))
            {
                _drawingsView.RequestRedraw();
                return;
            }

            ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);

            UnselectDrawing();
            _drawingsView.RequestRedraw();
        }

        /// <summary>
        /// Models are re-projected before the redraw, so the frame shows the new transformations.
        /// </summary>
        private void OnTransformationsChanged()
        {
            UpdateTransformations();
            _drawingsView.RequestRedraw();
        }

        private void OnSingleTap(PixelCoordinates pixelCoordinates)
        {
            if (_panelContext.ChartContext.ChartSize != ChartSize.FullScreen)
            {
                return;
            }

            // The mode is read before the readiness check. Until the transformations are ready,
            // taps are ignored in every mode.
            ChartMode chartMode = ChartModeVariableValueSource.Value;
            if (_transformationsProvider.IsNotReady())
            {
                return;
            }


            switch (chartMode)
            {
                case ChartMode.DragOrZoom:
                {
                    // When AllowDeselectionContext is false, taps in DragOrZoom select nothing.
                    if (!_panelContext.ChartContext.ThreadSafeChartContext.AllowDeselectionContext.UiThreadValue)
                    {
                        return;
                    }

                    // TryTapToDrawing prefers an already selected model. Here a hit on any model
                    // selects that shape alone and switches to DragDrawings.
                    bool result = TryTapToDrawing(pixelCoordinates, out IRenderingModel renderingModel, out IShape shape);
                    if (!result)
                    {
                        return;
                    }

                    if (renderingModel == null || shape == null)
                    {
                        return;
                    }

                    SelectRequiredDrawingAndDeselectOthers(renderingModel, shape);
                    ChartModeVariableValueSource.SetValue(ChartMode.DragDrawings);
                }
                    break;
                case ChartMode.DragDrawings:
                {
                    bool shapeWasTapped = TryTapToDrawing(pixelCoordinates, out IRenderingModel renderingModel, out IShape shape);

                    if (shapeWasTapped)
                    {
                        // Tapping the shape that is already selected leaves everything as it is.
                        if (GetSelectedRenderingModel()?.SelectedShape == shape)
                        {
                            break;
                        }

                        if (renderingModel == null || shape == null)
                        {
                            break;
                        }

                        SelectRequiredDrawingAndDeselectOthers(renderingModel, shape);
                        ChartModeVariableValueSource.SetValue(ChartMode.DragDrawings);
                        break;
                    }

                    // A tap on empty space clears the selection and returns to DragOrZoom, unless
                    // a drag is in progress.
                    if (!_isDragging)
                    {
                        UnselectDrawing();
                        ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);
                    }
                }
                    break;
                case ChartMode.PlaceDrawing:
                {
                    // In PlaceDrawing the selected model is the prototype. Each tap fixes its
                    // current point, for example the first of a line's two points.
                    IRenderingModel selectedRenderingModel = GetSelectedRenderingModel();
                    if (selectedRenderingModel == null)
                    {
                        break;
                    }

                    IDrawingPlacementStrategy drawingPlacementStrategy = GetPlacementStrategy(selectedRenderingModel.DrawingType);
                    drawingPlacementStrategy.PlaceCurrentPoint(selectedRenderingModel);
                    // The vibration is gated by the PlayDrawingVibration bit of the chart options.
                    if (_panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasBitFlag(ChartOption.PlayDrawingVibration))
                    {
                        _vibrationService.ShortestVibrate();
                    }

                    // When the strategy reports all points placed, the mode returns to DragOrZoom
                    // and the main-thread side is told to finish placement for this instance id.
                    if (drawingPlacementStrategy.IsDrawingPlacementFinished(selectedRenderingModel))
                    {
                        ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);
                        _drawingPlacementSynchronizationService.FinishDrawingPlacement(selectedRenderingModel.InstanceId);
                    }

                    _drawingsView.RequestRedraw();
                    break;
                }
            }

        }

        /// <summary>
        /// Selects before deselecting, so the selected drawing id published by SelectDrawing is
        /// already set when the others are cleared. DeselectOthers skips the chosen drawing by id.
        /// </summary>
        private void SelectRequiredDrawingAndDeselectOthers(IRenderingModel selectedDrawingModel, IShape selectedShape)
        {
            SelectDrawing(selectedDrawingModel, selectedShape);
            DeselectOthers(selectedDrawingModel);
        }

        private void OnLongTap(PixelCoordinates pixelCoordinates)
        {
            if (_panelContext.ChartContext.ChartSize != ChartSize.FullScreen)
            {
                return;
            }

            ChartMode chartMode = ChartModeVariableValueSource.Value;
            // Long taps open the drawing list only in DragOrZoom and DragDrawings; placement mode
            // ignores them.
            switch (chartMode)
            {
                case ChartMode.DragOrZoom:
                case ChartMode.DragDrawings:
                    break;
                default:
                    return;
            }

            if (_transformationsProvider.IsNotReady())
            {
                return;
            }

            // The tapped shape is discarded, because only the model's instance id is needed to
            // open the list.
            bool result = TryTapToDrawing(
                pixelCoordinates,
                out IRenderingModel selectedRenderingModel,
                out _);

            if (!result)
            {
                return;
            }

            if (selectedRenderingModel == null)
            {
                return;
            }
            // The view model is built and pushed on the main thread, since navigation happens
            // there. The returned task is discarded, so this handler returns at once and does not
            // wait for it.
            _ = _mainThreadDispatcher.ExecuteAsync(() =>
                {
					// The parameter carries the symbol name and the tapped drawing's id, so the
					// list can open on that drawing.
					DrawingCollectionViewModelParameter parameter = new DrawingCollectionViewModelParameter
					{
						SymbolName = _panelContext.ChartContext.SymbolName,
						DrawingId = selectedRenderingModel.InstanceId,
					};

					var viewModel = _drawingCollectionViewModelFactory.Value.Create(
                        _panelContext.ChartContext.MainThreadDrawingRepository,
						_panelContext.ChartContext.ChartFramePeriodContext,
                        _panelContext.ChartContext.ChartJsonContext);

                    viewModel.InitializeAsync(parameter);
                    _navigationService.Push(viewModel);

                }, 
                DispatcherPriority.Normal);
            
        }

        private void OnTouchDown(PixelCoordinates pixelCoordinates)
        {
            IRenderingModel selectedModel = GetSelectedRenderingModel();
            IShape selectedShape = selectedModel?.SelectedShape;
            // A drag can start only in DragDrawings or PlaceDrawing mode, and only when some model
            // has a selected shape.
            if ((ChartModeVariableValueSource.Value != ChartMode.DragDrawings && ChartModeVariableValueSource.Value != ChartMode.PlaceDrawing) ||
                selectedShape == null)
            {
                return;
            }

            // For a frame shape, the touch must land inside the frame to start a drag. Other shape
            // kinds start a drag from any touch point.
            if (selectedShape is IFrameShape frameShape && !frameShape.IsTapped(pixelCoordinates))
            {
                return;
            }

            _canScroll = true;
            // Example: a shape center at (100, 50) touched at (110, 60) gives an offset of (-10,
            // -10). A later scroll to (200, 80) then aims the center at (190, 70).
            _shapeCenterOffset = selectedShape.CenterPixelCoordinates - pixelCoordinates;
        }

        private void OnTouchUp(PixelCoordinates _)
        {
            IRenderingModel selectedModel = GetSelectedRenderingModel();
            // A drag is committed only if touch-down armed it and the transformations can convert
            // pixels back to chart points. The strategy then writes the model's points into the
            // drawing and raises points-changed.
            if (_canScroll && selectedModel != null && _transformationsProvider.IsReady)
            {
                IRenderingModelInteractionStrategy strategy = GetInteractionStrategy(selectedModel.DrawingType);
                IUIThreadDrawing drawing = GetDrawingFromRenderingModel(selectedModel);
                if (drawing != null)
                {
                    UpdateDrawingPointsAndRaiseChanged(selectedModel, strategy, drawing);
                }
            }

            // The drag state is reset on every touch-up, and this controller's exclusive gesture
            // capture is released if it holds one.
            _canScroll = false;
            _isDragging = false;
            _gestureCoordinator.ReleaseExclusivelyIfNeeded(this);
            _shapeCenterOffset = new PixelDelta(0, 0);
        }

        private void OnScroll(PixelCoordinates pixelCoordinates, PixelDelta _)
        {
            if (!_canScroll)
            {
                return;
            }

            if (_transformationsProvider.IsNotReady())
            {
                return;
            }

            IRenderingModel selectedRenderingModel = GetSelectedRenderingModel();
            IShape selectedDrawingShape = selectedRenderingModel?.SelectedShape;
            // Locked models, or the lack of any selected shape, stop the drag before any capture
            // is taken.
            if (selectedRenderingModel == null
                || selectedDrawingShape == null
                || selectedRenderingModel.IsLocked)
            {
                return;
            }

            IUIThreadDrawing uiThreadDrawing = GetDrawingFromRenderingModel(selectedRenderingModel);
            if (uiThreadDrawing == null)
            {
                return;
            }

            // The raw target keeps the touch-down offset, and the magnet calculator may then
            // adjust it according to the drawing's MagnetType.
            PixelCoordinates rawCoordinates = pixelCoordinates + _shapeCenterOffset;
            PixelCoordinates magnetCoordinates = _magneticPixelCoordinatesCalculator.Calculate(rawCoordinates, uiThreadDrawing.MagnetType);
            // The moving strategy decides whether the shape can go to the target and returns the
            // center it will actually take. A refused move returns before the gesture is captured.
            if (!_shapeMovingStrategy.TryMove(selectedDrawingShape, magnetCoordinates, out PixelCoordinates newCenterCoordinates))
            {
                return;
            }

            // Exclusive capture is requested only once a move is possible. If another party holds
            // the gesture, this scroll does nothing.
            if (!_gestureCoordinator.TryCaptureExclusively(this))
            {
                return;
            }

            _isDragging = true;
            // Prototypes move their current placement point through the placement strategy. Real
            // drawings move the selected shape through the interaction strategy.
            if (ChartModeVariableValueSource.Value == ChartMode.PlaceDrawing)
            {
                MovePrototype(selectedRenderingModel, newCenterCoordinates);
            }
            else
            {
                MoveRealDrawing(selectedRenderingModel, selectedDrawingShape, newCenterCoordinates);
            }
        }

        /// <summary>
        /// Moves only the prototype's current point to the new center within the view bounds.
        /// Vertical lines also notify the synchronization service, passing this controller as the
        /// sender.
        /// </summary>
        private void MovePrototype(IRenderingModel selectedRenderingModel, PixelCoordinates newCenterCoordinates)
        {
            UIThreadDrawingType drawingType = selectedRenderingModel.DrawingType;
            IDrawingPlacementStrategy drawingPlacementStrategy = GetPlacementStrategy(drawingType);
            drawingPlacementStrategy.MoveCurrentPoint(selectedRenderingModel, newCenterCoordinates, _transformationsProvider, GetScreenBounds());

            _drawingsView.RequestRedraw();
            if (drawingType == UIThreadDrawingType.VerticalLine)
            {
                _panelContext.ChartContext.UIThreadDrawingSynchronizationService.NotifyDrawingMoved(this, selectedRenderingModel);
            }
        }

        /// <summary>
        /// Moves the selected shape, which may be the whole drawing or one point, through the
        /// type's interaction strategy. The drawing's stored points are updated only on touch-up.
        /// </summary>
        private void MoveRealDrawing(IRenderingModel selectedRenderingModel, IShape selectedDrawingShape, PixelCoordinates newCenterCoordinates)
        {
            UIThreadDrawingType drawingType = selectedRenderingModel.DrawingType;
            IRenderingModelInteractionStrategy strategy = GetInteractionStrategy(drawingType);
            strategy.MoveShape(selectedRenderingModel, selectedDrawingShape, newCenterCoordinates, _transformationsProvider, GetScreenBounds());

            _drawingsView.RequestRedraw();
            if (drawingType == UIThreadDrawingType.VerticalLine)
            {
                _panelContext.ChartContext.UIThreadDrawingSynchronizationService.NotifyDrawingMoved(this, selectedRenderingModel);
            }
        }

        private IRenderingModelInteractionStrategy GetInteractionStrategy(UIThreadDrawingType drawingType)
        {
            return _interactionStrategyProvider.GetStrategy(drawingType);
        }

        private IDrawingPlacementStrategy GetPlacementStrategy(UIThreadDrawingType drawingType)
        {
            return _drawingPlacementStrategyProvider.GetStrategy(drawingType);
        }

        /// <summary>
        /// If a model is selected and the mode becomes anything other than DragDrawings, every
        /// drawing is unselected and the selected id is cleared.
        /// </summary>
        private void OnChartModeInvalidated()
        {
            IRenderingModel selectedModel = GetSelectedRenderingModel();
            if (selectedModel == null)
            {
                return;
            }

            if (ChartModeVariableValueSource.Value == ChartMode.DragDrawings)
            {
                return;
            }

            UnselectDrawing();
        }

        /// <summary>
        /// Returns the first hit on a model that already has a selected shape, as soon as it is
        /// found. Otherwise it returns the first hit on any other model. Example: A unselected and
        /// hit, then B selected and hit, returns B. With B selected but missed, it returns A. With
        /// no hit at all, it returns false with both outputs null.
        /// </summary>
        private bool TryTapToDrawing(PixelCoordinates pixelCoordinates, out IRenderingModel renderingModel, out IShape shape)
        {
            renderingModel = null;
            shape = null;

            bool isAlreadyTapped = false;
            foreach (IRenderingModel model in _renderingModelRepository.Items)
            {
                // Selected models are checked even after an unselected hit is recorded, so they
                // win over models earlier in the collection.
                if (model.SelectedShape != null)
                {
                    IShape currentShape = GetInteractionStrategy(model.DrawingType).GetTappedShape(model, pixelCoordinates);
                    if (currentShape == null)
                    {
                        continue;
                    }

                    renderingModel = model;
                    shape = currentShape;
                    return true;
                }

                if (!isAlreadyTapped)
                {
                    IShape currentShape = GetInteractionStrategy(model.DrawingType).GetTappedShape(model, pixelCoordinates);
                    if (currentShape == null)
                    {
                        continue;
                    }

                    renderingModel = model;
                    shape = currentShape;
                    isAlreadyTapped = true;
                }
            }

            return isAlreadyTapped;
        }

        private void UpdateTransformations()
        {

            // Until the provider is ready there is nothing to project. OnTransformationsChanged
            // still redraws in that case.
            if (_transformationsProvider.IsNotReady())
            {
                return;
            }
            
            _renderingModelRepository.Items.ForEach(model =>
                                                    {
                                                        // Models whose drawing is no longer in the
                                                        // repository are skipped instead of re-projected.
                                                        IUIThreadDrawing relatedDrawing = GetDrawingFromRenderingModel(model);
                                                        if (relatedDrawing == null)
                                                        {
                                                            return;
                                                        }

                                                        IRenderingModelInteractionStrategy strategy = GetInteractionStrategy(model.DrawingType);
                                                        strategy.HandleTransformationChanges(model, relatedDrawing, 
                                                            _transformationsProvider, GetScreenBounds());
                                                    });
        }

        /// <summary>
        /// Converts the model's pixel geometry into the drawing's points through the strategy, then
        /// raises the points-changed event, so listeners see the updated points.
        /// </summary>
        private void UpdateDrawingPointsAndRaiseChanged(
            IRenderingModel renderingModel,
            IRenderingModelInteractionStrategy strategy,
            IUIThreadDrawing uiThreadDrawing)
        {
            strategy.UpdateDrawingPoints(renderingModel, uiThreadDrawing, _transformationsProvider);
            uiThreadDrawing.RaisePointsChangedFromUIThread();
        }

        private void SelectDrawing(IRenderingModel selectedRenderingModel, IShape selectedShape)
        {
            IUIThreadDrawing uiThreadDrawing = GetDrawingFromRenderingModel(selectedRenderingModel);
            if (uiThreadDrawing != null)
            {
                // The selected-shape service translates the tapped shape into the drawing's
                // SelectedShape value before the change event is raised.
                uiThreadDrawing.SelectedShape = _selectedShapeService.GetSelectedShape(selectedRenderingModel, selectedShape);
                uiThreadDrawing.RaiseSelectedShapeChangedFromUIThread();
            }

            // The id is published even when no matching drawing exists.
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedDrawingIdContext.SetValue(selectedRenderingModel.InstanceId);
        }

        [CanBeNull]
        private IUIThreadDrawing GetDrawingFromRenderingModel(IRenderingModel renderingModel)
        {
            // Expects at most one drawing per instance id; SingleOrDefault throws if duplicates
            // exist. GetDrawing uses FirstOrDefault for the same lookup.
            return _uiThreadDrawingRepository.Items.SingleOrDefault(d => d.DrawingId == renderingModel.InstanceId);
        }

        private void DeselectOthers(IRenderingModel selectedRenderingModel)
        {
            // Takes a snapshot with ToArray before raising events, so handlers can change the
            // repository without breaking the enumeration.
            Unselect(_uiThreadDrawingRepository.Items.Where(d => d.DrawingId != selectedRenderingModel.InstanceId).ToArray());
        }

        private void UnselectDrawing()
        {
            Unselect(_uiThreadDrawingRepository.Items.ToArray());
            // Unselects every drawing, then clears the published selected id.
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedDrawingIdContext.SetValue(null);
        }

        private static void Unselect(IUIThreadDrawing[] uiThreadDrawings)
        {
            uiThreadDrawings.ForEach(d =>
                                     {
                                         // Each drawing is reset to SelectedShape.Nothing and
                                         // raises its own change event, even if it was not
                                         // selected.
                                         d.SelectedShape = SelectedShape.Nothing;
                                         d.RaiseSelectedShapeChangedFromUIThread();
                                     });
        }

        [CanBeNull]
        private IRenderingModel GetSelectedRenderingModel()
        {
            return _renderingModelRepository.Items.FirstOrDefault(i => i.IsEntireModelSelected());
        }

        private Bounds GetScreenBounds()
        {
            // The bounds start at the view's origin and use its current size. A 1080×1920 view
            // gives the rectangle (0, 0, 1080, 1920), read again on every call so size changes are
            // picked up.
            return Bounds.CreateByCoordinateAndSize(0, 0, _viewWithSize.Width, _viewWithSize.Height);
        }

        public void Dispose()
        {
            // A second Dispose logs both the earlier and the current stack before running the
            // teardown again.
            if (_stackTrace != null)
            {
                _logger.Info("stackTrace from previous dispose: " + _stackTrace);
                string currStackTrace = System.Environment.StackTrace;
                _logger.Info("current stackTrace: " + currStackTrace);
            }

            _stackTrace = System.Environment.StackTrace;
            _privateCancellationToken.Cancel();

            // Unsubscribing comes before the repository is disposed, so removals raised during its
            // teardown do not reach this controller's handlers.
            ChartModeVariableValueSource.Invalidated -= OnChartModeInvalidated;
            _transformationsProvider.TransformationsChanged -= OnTransformationsChanged;

            _renderingModelRepository.Items.ItemsAdded -= OnRenderingModelsAdded;
            _renderingModelRepository.Items.ItemsRemoved -= OnRenderingModelsRemoved;

            _panelContext.ChartContext.UIThreadDrawingSynchronizationService.DrawingModified -= UIThreadDrawingSynchronizationServiceOnDrawingModified;

            _renderingModelRepository.Dispose();

            // The recognizers are null on a non-full-screen chart, hence the checks. Each is
            // unhooked before it is released.
            if (_singleTapGestureRecognizer != null)
            {
                _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
                _singleTapGestureRecognizer.Release();
            }

            if (_touchGestureRecognizer != null)
            {
                _touchGestureRecognizer.TouchUp -= OnTouchUp;
                _touchGestureRecognizer.TouchDown -= OnTouchDown;
                _touchGestureRecognizer.Release();
            }

            if (_longTapGestureRecognizer != null)
            {
                _longTapGestureRecognizer.LongTap -= OnLongTap;
                _longTapGestureRecognizer.Release();
            }

            if (_singlePointerScrollGestureRecognizer != null)
            {
                _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
                _singlePointerScrollGestureRecognizer.Release();
            }

            // Releases any exclusive gesture capture left over from an unfinished drag.
            _gestureCoordinator.ReleaseExclusivelyIfNeeded(this);
            _transformationsProvider.Dispose();
            // Clears the view's reference to the repository collection last, after that repository
            // has been disposed.
            _drawingsView.SetRenderingModels(null);
        }

    }
}
