using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    [Export(InstanceKind.SingleInstance, typeof(IDrawingPlacementSynchronizationService))]
    public class DrawingPlacementSynchronizationService : IDrawingPlacementSynchronizationService
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;

        public DrawingPlacementSynchronizationService(
            IMainThreadDispatcher mainThreadDispatcher,
            IMainThreadDrawingRepository mainThreadDrawingRepository)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
        }

        /// <summary>
        /// Queues creation from the prototype on the main thread at background priority, behind
        /// the point updates the UI queued before it, and returns without waiting. The returned
        /// task is discarded, so failures are not seen here, and the work cannot be cancelled.
        /// </summary>
        public void FinishDrawingPlacement(string drawingId)
        {
            _mainThreadDispatcher.ExecuteAsync(() => _mainThreadDrawingRepository.CreateDrawingFromPrototype(drawingId), DispatcherPriority.Background, PublicCancellationToken.None);
        }
    }
}
