/*
 * Applies changes made on UI-thread drawings back to the main-thread drawings. Each message's
 * DrawingId is matched against every drawing's InstanceId with a linear search. A message whose
 * drawing is not found is dropped without error.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    [Export(typeof(IUpdateMainThreadDrawingService), InstanceKind.SingleInstance)]
    public sealed class UpdateMainThreadDrawingService : IUpdateMainThreadDrawingService
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly IMessageHandlerProvider _handlerProvider;

        public UpdateMainThreadDrawingService(IMainThreadDrawingRepository drawingRepository, IMessageHandlerProvider handlerProvider)
        {
            _drawingRepository = drawingRepository;
            _handlerProvider = handlerProvider;
        }

        public void UpdateDrawingPoints(IUpdateMainThreadDrawingPointsMessage message)
        {
            var drawing =
                _drawingRepository.Items.FirstOrDefault(d =>
                    message.DrawingId == d.InstanceId);

            if (drawing == null)
                return;

            // The handler is chosen by the message's own DrawingType. After the points are copied,
            // the drawing's OriginalDrawingId is cleared, and listeners are told the new points
            // came from the UI thread.
            _handlerProvider.GetHandler(message.DrawingType).UpdateMainThreadDrawingPoints(drawing, message);
            drawing.NullifyOriginalDrawingId();
            drawing.RaisePointsUpdatedFromUIThread();
        }

        public void UpdateDrawingSelectedShape(UpdateMainThreadDrawingSelectedShapeMessage message)
        {
            var drawing =
                _drawingRepository.Items.FirstOrDefault(d => message.DrawingId == d.InstanceId);
            // If no drawing is found, nothing changes and no error is raised.
            drawing?.SetSelectedShapeFromUiThread(message.SelectedShape);
        }
    }
}
