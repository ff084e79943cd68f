/*
 * Keeps a UI-thread collection of rendering models that mirrors the drawings in a UI-thread
 * drawing repository that pass a filter. The constructor subscribes to the repository's add and
 * remove events, and Initialize adds models for the drawings already present. For each accepted
 * drawing, the rendering model service creates a model asynchronously and its settings are
 * applied. Only then is the model added and the drawing's settings, point and selection events
 * routed to it. Removal drops the models whose id matches and unsubscribes the drawings. Dispose
 * detaches every handler and cancels model creation still in progress.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    public sealed class UIThreadRenderingModelRepository : MemoryTrackingObject, IUIThreadRenderingModelRepository, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadRenderingModelRepository");

        private readonly IDrawingRenderingModelFilter _drawingRenderingModelFilter;
        private readonly IUIThreadDrawingRepository _drawingRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IRenderingModelService _renderingModelService;
        /// <summary>
        /// Models are matched to drawings by InstanceId equal to DrawingId, and this collection is
        /// bound to the UI thread kind.
        /// </summary>
        private readonly IRepositoryItemsCollection<IRenderingModel> _items = new RepositoryItemsCollection<IRenderingModel>(Core.Tools.Threading.ThreadKind.UI);

        public UIThreadRenderingModelRepository(IDrawingRenderingModelFilter drawingRenderingModelFilter, IUIThreadDrawingRepository drawingRepository, IRenderingModelService renderingModelService)
        {
            _drawingRenderingModelFilter = drawingRenderingModelFilter;
            _drawingRepository = drawingRepository;
            _renderingModelService = renderingModelService;
            // One token is shared by every model creation, and Dispose cancels it once, so all
            // pending creations are dropped together.
            _privateCancellationToken = new PrivateCancellationToken();

            _drawingRepository.Items.ItemsAdded += OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved += OnDrawingsRemoved;
        }

        public IRepositoryItems<IRenderingModel> Items => _items;

        public async Task Initialize()
        {
            _logger.Info("Initialize");
            await AddItemsAndSubscribeAsync(_drawingRepository.Items);
        }

        private void OnDrawingsRemoved(System.Collections.Generic.IEnumerable<IUIThreadDrawing> removedDrawings)
        {
            // The ToArray snapshot lets RemoveRange change _items without disturbing this
            // enumeration.
            var renderingToRemove = _items.Where(r => removedDrawings.Any(d => d.DrawingId == r.InstanceId)).ToArray();

            _logger.Info($"OnDrawingsRemoved Items: {string.Join(",", renderingToRemove.Select(i => i.InstanceId))}");

            _items.RemoveRange(renderingToRemove);

            // This also runs for drawings that were never subscribed, such as those the filter
            // rejected.
            removedDrawings.ForEach(Unsubscribe);
        }

        /// <summary>
        /// As an async void event handler, it returns to the raiser at the first await, and the
        /// raiser does not wait for models to be created.
        /// </summary>
        private async void OnDrawingsAdded(System.Collections.Generic.IEnumerable<IUIThreadDrawing> newItems)
        {
            var array = newItems.ToArray();

            _logger.Info($"OnDrawingsAdded Items: {string.Join(",", array.Select(i => i.DrawingId))}");

            await AddItemsAndSubscribeAsync(array);
        }

        private async Task AddItemsAndSubscribeAsync(System.Collections.Generic.IEnumerable<IUIThreadDrawing> items)
        {
            // The filter runs and is snapshotted before any await. Drawings are then handled one
            // at a time, so models join _items in input order.
            foreach (var drawing in items.Where(_drawingRenderingModelFilter.Matches).ToArray())
                await AddItemAndSubscribeAsync(drawing);
        }

        private async Task AddItemAndSubscribeAsync(IUIThreadDrawing drawing)
        {
            _logger.Info("AddItemAndSubscribeAsync: " + drawing.DrawingId);
            var renderingModel = await _renderingModelService.CreateRenderingModelAsync(drawing, _privateCancellationToken.PublicToken).HandleCancellation();
            // A null model, a cancellation by Dispose, or removal of the drawing while creating
            // drops the drawing. No model is added and the drawing is not subscribed.
            if (renderingModel == null || _privateCancellationToken.IsCanceled || !_drawingRepository.Items.Contains(drawing))
                return;

            // Settings are applied before the model enters _items, so anything observing the
            // collection sees a configured model.
            _renderingModelService.UpdateRenderingModelSettings(renderingModel, drawing);
            _items.Add(renderingModel);
            // Subscribing only after the add means the handlers' Single lookups find the model. A
            // dropped drawing never gets handlers.
            Subscribe(drawing);
        }

        private void Subscribe(IUIThreadDrawing drawing)
        {
            drawing.SettingsChanged += OnDrawingSettingsChanged;
            drawing.PointsChangedForUiThread += OnDrawingPointsChanged;
            drawing.SelectedShapeChangedForUiThread += OnSelectedShapeChanged;
        }

        private void OnSelectedShapeChanged(IUIThreadDrawing uiThreadDrawing)
        {
            // Single throws unless exactly one model has this id. Handlers exist only for drawings
            // whose model was added, and removal unsubscribes them.
            var renderingModel = _items.Single(i => i.InstanceId == uiThreadDrawing.DrawingId);
            _renderingModelService.UpdateRenderingModelSelection(renderingModel, uiThreadDrawing);
        }

        private void OnDrawingPointsChanged(IUIThreadDrawing uiThreadDrawing)
        {
            SynchronizeVerticalLineBetweenChartPanels(uiThreadDrawing);
        }

        private void SynchronizeVerticalLineBetweenChartPanels(IUIThreadDrawing uiThreadDrawing)
        {
            var renderingModel = _items.Single(i => i.InstanceId == uiThreadDrawing.DrawingId);
            // A points change only recomputes the model's pixel coordinates from the drawing, and
            // settings are left as they are.
            _renderingModelService.UpdateRenderingModelPixelCoordinatesFromUIThreadDrawing(renderingModel, uiThreadDrawing);
        }

        private void Unsubscribe(IUIThreadDrawing drawing)
        {
            drawing.SettingsChanged -= OnDrawingSettingsChanged;
            drawing.PointsChangedForUiThread -= OnDrawingPointsChanged;
            drawing.SelectedShapeChangedForUiThread -= OnSelectedShapeChanged;
        }

        private void OnDrawingSettingsChanged(IUIThreadDrawing drawing)
        {
            var renderingModel = _items.Single(i => i.InstanceId == drawing.DrawingId);
            _renderingModelService.UpdateRenderingModelSettings(renderingModel, drawing);
        }

        public void Dispose()
        {
            _drawingRepository.Items.ItemsAdded -= OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved -= OnDrawingsRemoved;

            // Every drawing still in the repository is unsubscribed, whether or not it was ever
            // subscribed.
            _drawingRepository.Items.ForEach(Unsubscribe);

            // Cancelling last means creations still awaiting see IsCanceled when they resume and
            // return without adding or subscribing.
            _privateCancellationToken.TryCancel();
        }
    }
}
