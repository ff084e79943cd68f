/*
 * Routes drawing messages to the per-type handler that IMessageHandlerProvider returns for a
 * drawing type, so callers never need to name a concrete strategy.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    using Core.Container;
    using Core.Container.Attributes;
    using Messages;

    [Export(typeof(IDrawingMessageHandler))]
    public class DrawingMessageHandler : IDrawingMessageHandler
    {
        private readonly IMessageHandlerProvider _messageHandlerProvider;

        public DrawingMessageHandler(IMessageHandlerProvider messageHandlerProvider)
        {
            _messageHandlerProvider = messageHandlerProvider;
        }

        public IUIThreadDrawing Create(ICreateDrawingMessage message)
        {
            // A new drawing has no object yet, so the type comes from the message; the two update
            // methods below take it from the existing drawing instead.
            return _messageHandlerProvider.GetHandler(message.DrawingType).CreateDrawing(message);
        }

        public void UpdateSettings(IUIThreadDrawing drawing, IUpdateUIThreadDrawingSettingsMessage message)
        {
            _messageHandlerProvider.GetHandler(drawing.DrawingType).UpdateUIThreadDrawingSettings(drawing, message);
        }

        public void UpdatePoints(IUIThreadDrawing drawing, IUpdateUIThreadDrawingPointsMessage message)
        {
            _messageHandlerProvider.GetHandler(drawing.DrawingType).UpdateUIThreadDrawingPoints(drawing, message);
        }
    }
}
