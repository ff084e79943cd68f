/*
 * Holds the UI-thread copies of chart drawings, keyed by DrawingId, and applies create, update and
 * delete messages to them. The injected message handler turns each message into a new drawing or a
 * change on a stored one. After an update, the drawing's matching Raise method tells listeners the
 * change came from the main thread. Update messages whose id is not in the collection return
 * quietly without logging. The constructor builds a synchronization service tied to the
 * main-thread repository and to this instance, and Dispose releases it.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    [Export(typeof(IUIThreadDrawingRepository), InstanceKind.SingleInstance)]
    public sealed class UIThreadDrawingRepository : MemoryTrackingObject, IUIThreadDrawingRepository
    {
        private readonly IDrawingSynchronizationService _drawingSynchronizationService;
        private readonly RepositoryItemsDictionary<string, IUIThreadDrawing> _items;
        private readonly IDrawingMessageHandler _messageHandler;

        public UIThreadDrawingRepository(IDrawingMessageHandler messageHandler,
            IDrawingSynchronizationServiceFactory drawingSynchronizationServiceFactory,
            IDrawingForUIThreadFilter drawingForUIThreadFilter,
            IMainThreadDrawingRepository mainThreadRepository,
            Core.Container.IFactory<IMainThreadDrawingRepository, IUpdateMainThreadDrawingService> updateMainThreadDrawingServiceFactory)
        {
            _messageHandler = messageHandler;
            _items = new RepositoryItemsDictionary<string, IUIThreadDrawing>(d => d.DrawingId, ThreadKind.UIThread);
            // This repository is handed over as itself while its own constructor is still running.
            // As a result, the service works with the same instance that later receives the
            // messages. Its update service is built on the same main-thread repository the service
            // is given.
            _drawingSynchronizationService = drawingSynchronizationServiceFactory.Create(drawingForUIThreadFilter, mainThreadRepository, this, updateMainThreadDrawingServiceFactory.Create(mainThreadRepository));
        }

        public IRepositoryItems<IUIThreadDrawing> Items => _items;

        public void Create(ICreateDrawingMessage message)
        {
            _logger.Info($"Creating drawing with id: {message.DrawingId}");
            var drawing = _messageHandler.Create(message);
            // Selection is moved before Add, so the new drawing joins the collection already
            // carrying the old drawing's selected shape.
            ApplySelectionFromOldDrawingToNewDrawing(drawing);
            _items.Add(drawing);
        }

        public void UpdateSettings(IUpdateUIThreadDrawingSettingsMessage updateUIThreadDrawingSettingsMessage)
        {
            if (!_items.TryGetValue(updateUIThreadDrawingSettingsMessage.DrawingId, out var drawing))
                return;
            _messageHandler.UpdateSettings(drawing, updateUIThreadDrawingSettingsMessage);
            drawing.RaiseSettingsChanged();
        }

        public void UpdatePoints(IUpdateUIThreadDrawingPointsMessage updateUIThreadDrawingPointsMessage)
        {
            if (!_items.TryGetValue(updateUIThreadDrawingPointsMessage.DrawingId, out var drawing))
                return;
            _messageHandler.UpdatePoints(drawing, updateUIThreadDrawingPointsMessage);
            drawing.RaisePointsChangedFromMainThread();
        }

        public void UpdateSelectedShape(UpdateUiThreadDrawingSelectedShapeMessage updateUiThreadDrawingSelectedShapeMessage)
        {
            var (drawingId, selectedShape) = updateUiThreadDrawingSelectedShapeMessage;
            if (!_items.TryGetValue(drawingId, out var drawing)) return;
            drawing.SelectedShape = selectedShape;
            drawing.RaiseSelectedShapeChangedFromMainThread();
        }

        public void Delete(IDeleteUIThreadDrawingMessage message)
        {
            _logger.Info($"Deleting drawing with id: {message.DrawingId}");
            _items.RemoveByKey(message.DrawingId);
        }

        /// <summary>
        /// When a drawing names an OriginalDrawingId, the selection moves over to it. The new
        /// drawing takes the original's SelectedShape, and the original is reset to Nothing, so the
        /// shape is not left on both. If there is no original id, or the original is not in the
        /// collection, the new drawing keeps the selection it was created with.
        /// </summary>
        private void ApplySelectionFromOldDrawingToNewDrawing(IUIThreadDrawing drawing)
        {
            if (drawing.OriginalDrawingId == null) return;
            var originalShape = _items.FirstOrDefault(d => d.DrawingId == drawing.OriginalDrawingId);
            if (originalShape == null) return;
            drawing.SelectedShape = originalShape.SelectedShape;
            originalShape.SelectedShape = SelectedShape.Nothing;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadDrawingRepository");

        public void Dispose()
        {
            _drawingSynchronizationService.Dispose();
        }
    }
}
