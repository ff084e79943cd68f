/*
 * Builds the messages that carry drawing state between main-thread and UI-thread drawings. Create,
 * settings and points messages differ by drawing type, so each is delegated to the handler the
 * provider returns for that type. Main-thread drawing types are first converted with
 * ToUITreadDrawingType before the handler is looked up. Selected-shape and delete messages need
 * only an id and a shape, so they are built here directly.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    [Export(typeof(IDrawingMessageFactory), InstanceKind.OneInstancePerInterface)]
    public sealed class DrawingMessageFactory : IDrawingMessageFactory
    {
        private readonly IMessageHandlerProvider _messageHandlerProvider;

        public DrawingMessageFactory(IMessageHandlerProvider messageHandlerProvider)
        {
            _messageHandlerProvider = messageHandlerProvider;
        }

        public ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing)
        {
            var drawingType = drawing.DrawingType.ToUITreadDrawingType();
            return _messageHandlerProvider.GetHandler(drawingType).NewCreateDrawingMessage(drawing);
        }

        public IUpdateUIThreadDrawingSettingsMessage NewUpdateUiThreadDrawingSettingsMessage(IMainThreadDrawing drawing)
        {
            var drawingType = drawing.DrawingType.ToUITreadDrawingType();
            return _messageHandlerProvider.GetHandler(drawingType)
                .NewUpdateUIThreadDrawingSettingsMessage(drawing);
        }

        public UpdateUiThreadDrawingSelectedShapeMessage NewUpdateUiThreadDrawingSelectedShapeMessage(
            IMainThreadDrawing mainThreadDrawing)
        {
            // The main-thread drawing's InstanceId becomes the message DrawingId, which is the key
            // the UI-thread repository looks drawings up by.
            return new UpdateUiThreadDrawingSelectedShapeMessage(mainThreadDrawing.InstanceId,
                mainThreadDrawing.SelectedShape);
        }

        public UpdateMainThreadDrawingSelectedShapeMessage NewUpdateMainThreadSelectedShapeMessage(IUIThreadDrawing uiThreadDrawing)
        {
            // In the other direction, this UI-thread DrawingId is what
            // UpdateMainThreadDrawingService matches against each main-thread InstanceId.
            return new UpdateMainThreadDrawingSelectedShapeMessage(uiThreadDrawing.DrawingId, uiThreadDrawing.SelectedShape);
        }

        public IUpdateUIThreadDrawingPointsMessage NewUpdateDrawingPointsMessage(IMainThreadDrawing mainThreadDrawing)
        {
            var drawingType = mainThreadDrawing.DrawingType.ToUITreadDrawingType();
            return _messageHandlerProvider.GetHandler(drawingType)
                .NewUpdateUIThreadDrawingPointsMessage(mainThreadDrawing);
        }

        public IDeleteUIThreadDrawingMessage NewDeleteDrawingMessage(IMainThreadDrawing drawing)
        {
            return new DeleteUIThreadDrawingMessage(drawing.InstanceId);
        }

        public IUpdateMainThreadDrawingPointsMessage NewUpdateMainThreadDrawingPointsMessage(IUIThreadDrawing uiThreadDrawing)
        {
            // The UI-thread drawing's DrawingType is passed straight to the provider, with no
            // ToUITreadDrawingType conversion as in the main-thread cases above.
            return _messageHandlerProvider.GetHandler(uiThreadDrawing.DrawingType)
                .NewUpdateMainThreadDrawingPointsMessage(uiThreadDrawing);
        }
    }
}
