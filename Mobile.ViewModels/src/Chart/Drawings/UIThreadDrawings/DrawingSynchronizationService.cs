/*
 * Keeps two drawing repositories in step across two threads. Main-thread drawings that pass the
 * filter are copied into the UI-thread repository as create, settings, points, selected-shape and
 * delete messages. Point and selected-shape edits made on UI-thread drawings go back through the
 * update service on the main thread. The constructor runs on the UI thread and hooks the UI-thread
 * repository at once, but hooks the main-thread repository only from a task queued to the
 * main-thread dispatcher, so each repository's events are attached on its own thread. Dispose
 * cancels the shared token, then detaches the main-thread handlers in a task that cannot be
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.System;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class DrawingSynchronizationService : IDrawingSynchronizationService
    {
        /// <summary>
        /// The constant reuses the enum's type name, which is why the initializer has to fully
        /// qualify the enum; every task this class queues on either dispatcher uses Background
        /// priority.
        /// </summary>
        private const DispatcherPriority DispatcherPriority = Core.Tools.Threading.DispatcherPriority.Background;

        private readonly IDrawingMessageFactory _drawingMessageFactory;
        private readonly IDrawingForUIThreadFilter _filter;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadDrawingRepository _mainThreadRepository;
        /// <summary>
        /// One token is shared by every queued task except the dispose step, so a single Cancel in
        /// Dispose reaches all pending work that still watches it.
        /// </summary>
        private readonly PrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadDrawingRepository _uiThreadRepository;

        private readonly IUpdateMainThreadDrawingService _updateMainThreadDrawingService;

        public DrawingSynchronizationService(IMainThreadDrawingRepository mainThreadRepository,
            IUIThreadDrawingRepository uiThreadRepository,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IDrawingMessageFactory drawingMessageFactory,
            IUpdateMainThreadDrawingService updateMainThreadDrawingService,
            IDrawingForUIThreadFilter filter)
        {
            // Construction must happen on the UI thread because the UI-thread repository events
            // are subscribed synchronously below.
            ThreadAssert.IsUI();

            _mainThreadRepository = mainThreadRepository;
            _uiThreadRepository = uiThreadRepository;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _drawingMessageFactory = drawingMessageFactory;
            _updateMainThreadDrawingService = updateMainThreadDrawingService;
            _filter = filter;
            _privateCancellationToken = new PrivateCancellationToken();

            _uiThreadRepository.Items.ItemsAdded += OnUIThreadDrawingsAdded;
            _uiThreadRepository.Items.ItemsRemoved += OnUIThreadDrawingsRemoved;

            // The main-thread hookup uses the cancellable token, so if Dispose cancels before this
            // task runs, the dispatcher may skip it.
            ScheduleToMainThread(SubscribeAndSendMatchedDrawingsToUIThread);
        }

        private void OnUIThreadDrawingsRemoved(IEnumerable<IUIThreadDrawing> removedItems) {
            removedItems.ForEach(Unsubscribe);
        }

        private void OnUIThreadDrawingsAdded(IEnumerable<IUIThreadDrawing> newItems) {
            newItems.ForEach(Subscribe);
        }

        /// <summary>
        /// Runs on the main thread and attaches the repository handlers before copying the items
        /// already present, so drawings added afterwards arrive through OnMainThreadDrawingsAdded.
        /// </summary>
        private void SubscribeAndSendMatchedDrawingsToUIThread() {
            _mainThreadRepository.Items.ItemsAdded += OnMainThreadDrawingsAdded;
            _mainThreadRepository.Items.ItemsRemoved += OnMainThreadDrawingRemoved;
            SendMatchedDrawingsAndSubscribe(_mainThreadRepository.Items);
        }

        private void OnMainThreadDrawingRemoved(IEnumerable<IMainThreadDrawing> removedItems) {
            // Only drawings that match the filter were copied and subscribed, so only those are
            // unsubscribed and deleted; for example, removing three drawings of which two match
            // yields two delete messages.
            var filtered = removedItems.Where(_filter.Matches).ToArray();
            filtered.ForEach(Unsubscribe);
            var deleteMessages =
                filtered.Select(_drawingMessageFactory.NewDeleteDrawingMessage).ToArray();
            // Delete messages are built here on the main thread, and only the repository calls run
            // on the UI thread.
            ScheduleToUIThread(() => deleteMessages.ForEach(_uiThreadRepository.Delete));
        }

        /// <summary>
        /// The message is built on the UI thread from the drawing's current points and is applied
        /// on the main thread later.
        /// </summary>
        private void OnUIThreadDrawingPointsChanged(IUIThreadDrawing uiThreadDrawing) {
            var message = _drawingMessageFactory.NewUpdateMainThreadDrawingPointsMessage(uiThreadDrawing);
            ScheduleToMainThread(() => _updateMainThreadDrawingService.UpdateDrawingPoints(message));
        }

        private void OnUIThreadDrawingSelectedShapeChanged(IUIThreadDrawing uiThreadDrawing) {
            var message = _drawingMessageFactory.NewUpdateMainThreadSelectedShapeMessage(uiThreadDrawing);
            ScheduleToMainThread(() => _updateMainThreadDrawingService.UpdateDrawingSelectedShape(message));
        }

        private void Subscribe(IUIThreadDrawing uiThreadDrawing) {
            uiThreadDrawing.PointsChangedForMainThread += OnUIThreadDrawingPointsChanged;
            uiThreadDrawing.SelectedShapeChangedForMainThread += OnUIThreadDrawingSelectedShapeChanged;
        }

        /// <summary>
        /// Both point events go to the same handler, so a point update from either source is pushed
        /// to the UI-thread repository.
        /// </summary>
        private void Subscribe(IMainThreadDrawing mainThreadDrawing) {
            mainThreadDrawing.SettingsChanged += OnMainThreadDrawingSettingsChanged;
            mainThreadDrawing.PointsUpdatedFromMainThread += OnPointsUpdatedFromMainThread;
            mainThreadDrawing.PointsUpdatedFromUiThread += OnPointsUpdatedFromMainThread;
            mainThreadDrawing.SelectedShapeChangedFromMainThread += OnSelectedShapeChangedFromMainThread;
        }

        private void OnSelectedShapeChangedFromMainThread(IMainThreadDrawing mainThreadDrawing) {
            var message = _drawingMessageFactory.NewUpdateUiThreadDrawingSelectedShapeMessage(mainThreadDrawing);

            ScheduleToUIThread(() => _uiThreadRepository.UpdateSelectedShape(message));
        }

        private void OnPointsUpdatedFromMainThread(IMainThreadDrawing mainThreadDrawing) {
            var message = _drawingMessageFactory.NewUpdateDrawingPointsMessage(mainThreadDrawing);

            ScheduleToUIThread(() => _uiThreadRepository.UpdatePoints(message));
        }

        /// <summary>
        /// Must detach exactly the four handlers that Subscribe attached, including the shared
        /// points handler that is registered twice.
        /// </summary>
        private void Unsubscribe(IMainThreadDrawing mainThreadDrawing) {
            mainThreadDrawing.SettingsChanged -= OnMainThreadDrawingSettingsChanged;
            mainThreadDrawing.PointsUpdatedFromMainThread -= OnPointsUpdatedFromMainThread;
            mainThreadDrawing.PointsUpdatedFromUiThread -= OnPointsUpdatedFromMainThread;
            mainThreadDrawing.SelectedShapeChangedFromMainThread -= OnSelectedShapeChangedFromMainThread;
        }

        private void Unsubscribe(IUIThreadDrawing uiThreadDrawing) {
            uiThreadDrawing.PointsChangedForMainThread -= OnUIThreadDrawingPointsChanged;
            uiThreadDrawing.SelectedShapeChangedForMainThread -= OnUIThreadDrawingSelectedShapeChanged;
        }

        private void OnMainThreadDrawingsAdded(IEnumerable<IMainThreadDrawing> newItems) {
            SendMatchedDrawingsAndSubscribe(newItems);
        }

        private void OnMainThreadDrawingSettingsChanged(IMainThreadDrawing mainThreadDrawing) {
            var message = _drawingMessageFactory.NewUpdateUiThreadDrawingSettingsMessage(mainThreadDrawing);

            ScheduleToUIThread(() => _uiThreadRepository.UpdateSettings(message));
        }

        /// <summary>
        /// Used both for the initial load and for later additions. Every create message runs before
        /// any settings message in the same UI task, so each drawing exists in the UI repository
        /// before its settings arrive. An empty or fully filtered input still queues a task that
        /// does nothing.
        /// </summary>
        private void SendMatchedDrawingsAndSubscribe(IEnumerable<IMainThreadDrawing> mainThreadDrawings) {
            var filtered = mainThreadDrawings.Where(_filter.Matches).ToArray();
            filtered.ForEach(Subscribe);

            var createMessages = filtered.Select(_drawingMessageFactory.NewCreateDrawingMessage).ToArray();
            var updateMessages = filtered.Select(_drawingMessageFactory.NewUpdateUiThreadDrawingSettingsMessage).ToArray();
            ScheduleToUIThread(() =>
            {
                createMessages.ForEach(_uiThreadRepository.Create);
                updateMessages.ForEach(_uiThreadRepository.UpdateSettings);
            });
        }

        /// <summary>
        /// UI-bound work watches the shared token, so it can be cancelled once Dispose runs.
        /// </summary>
        private void ScheduleToUIThread(Action action) {
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority, _privateCancellationToken.PublicToken);
        }

        /// <summary>
        /// Passes PublicCancellationToken.None so the task still runs after the shared token has
        /// been cancelled; Dispose relies on this.
        /// </summary>
        private void ScheduleToMainThreadWithoutCancellation(Action action) {
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority, PublicCancellationToken.None);
        }

        private void ScheduleToMainThread(Action action) {
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority, _privateCancellationToken.PublicToken);
        }

        /// <summary>
        /// Runs on the main thread after Dispose and removes the repository handlers and the
        /// per-drawing handlers of every item still in the repository.
        /// </summary>
        private void DisposeInMainThread() {
            _mainThreadRepository.Items.ItemsAdded -= OnMainThreadDrawingsAdded;
            _mainThreadRepository.Items.ItemsRemoved -= OnMainThreadDrawingRemoved;
            _mainThreadRepository.Items.ForEach(Unsubscribe);
        }

        #region IDisposable implementation

        /// <summary>
        /// Order matters: the UI-side handlers are detached on this thread first, then pending
        /// tasks are cancelled, and the main-thread cleanup is queued with a token that was not
        /// just cancelled.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsUI();

            _uiThreadRepository.Items.ItemsAdded -= OnUIThreadDrawingsAdded;
            _uiThreadRepository.Items.ItemsRemoved -= OnUIThreadDrawingsRemoved;
            _uiThreadRepository.Items.ForEach(Unsubscribe);

            _privateCancellationToken.Cancel();

            ScheduleToMainThreadWithoutCancellation(DisposeInMainThread);
        }
        
        #endregion
    }

    /// <summary>
    /// Holds the dispatchers and message factory, and builds a new service on each call; each
    /// service subscribes to events at once, so the caller owns it and must dispose it.
    /// </summary>
    [Export(InstanceKind.Instance, typeof(IDrawingSynchronizationServiceFactory))]
    public class DrawingSynchronizationServiceFactory : IDrawingSynchronizationServiceFactory
    {
        private readonly IDrawingMessageFactory _drawingMessageFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DrawingSynchronizationServiceFactory(
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IDrawingMessageFactory drawingMessageFactory
        )
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _drawingMessageFactory = drawingMessageFactory;
        }

        /// <summary>
        /// Must be called on the UI thread, since the service constructor asserts it.
        /// </summary>
        public IDrawingSynchronizationService Create(IDrawingForUIThreadFilter filter, IMainThreadDrawingRepository mainThreadRepository, IUIThreadDrawingRepository uiThreadRepository, IUpdateMainThreadDrawingService updateMainThreadDrawingService)
        {
            return new DrawingSynchronizationService(mainThreadRepository, uiThreadRepository, _uiThreadDispatcher, _mainThreadDispatcher, _drawingMessageFactory, updateMainThreadDrawingService, filter);
        }
    }
}
