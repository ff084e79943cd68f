/*
 * Defines the typed contract that each drawing strategy fills in, and exposes it through
 * IDrawingTypeMessageHandler as untyped entry points that cast and forward. Creation and settings
 * flow one way: the main thread builds a message from its drawing, then the UI thread creates or
 * updates its own drawing from it. Points flow both ways. UI edits are packed into a main-thread
 * message and applied there. Each entry point guards the side it runs on with a ThreadAssert call,
 * apart from the two UI-points methods at the end.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    using Core.Tools.Threading.Asserts;
    using Domain.Drawings;
    using Messages;

    public abstract class DrawingTypeMessageHandlerBase<
        TUIThreadDrawing,
        TMainThreadDrawing,
        TCreateUIThreadDrawingMessage,
        TUpdateUIThreadDrawingMessage,
        TUpdateMainThreadDrawingMessage,
        TUpdateUIThreadDrawingPointsMessage> :
            IDrawingTypeMessageHandler
        where TUIThreadDrawing : IUIThreadDrawing
        where TMainThreadDrawing : IMainThreadDrawing
        where TCreateUIThreadDrawingMessage : ICreateDrawingMessage
        where TUpdateUIThreadDrawingMessage : IUpdateUIThreadDrawingSettingsMessage
        where TUpdateMainThreadDrawingMessage : IUpdateMainThreadDrawingPointsMessage
        where TUpdateUIThreadDrawingPointsMessage : IUpdateUIThreadDrawingPointsMessage
    {
        protected abstract void UpdateUIThreadDrawingPoints(TUIThreadDrawing uiThreadDrawing, TUpdateUIThreadDrawingPointsMessage message);

        protected abstract TUpdateUIThreadDrawingPointsMessage CreateUpdateUIThreadDrawingPointsMessage(TMainThreadDrawing mainThreadDrawing);

        protected abstract TCreateUIThreadDrawingMessage CreateMessageToCreateUIThreadDrawing(TMainThreadDrawing drawing);
        protected abstract TUIThreadDrawing CreateUIThreadDrawing(TCreateUIThreadDrawingMessage message);
        protected abstract TUpdateUIThreadDrawingMessage CreateUpdateUIThreadDrawingSettingsMessage(TMainThreadDrawing drawing);
        protected abstract void UpdateUIThreadDrawingSettings(TUIThreadDrawing drawing, TUpdateUIThreadDrawingMessage message);

        protected abstract TUpdateMainThreadDrawingMessage CreateUpdateMainThreadDrawingPointsMessage(TUIThreadDrawing drawing);
        protected abstract void UpdateMainThreadDrawingPoints(TMainThreadDrawing drawing, TUpdateMainThreadDrawingMessage message);

        public IUIThreadDrawing CreateDrawing(ICreateDrawingMessage message)
        {
            ThreadAssert.IsUI();

            // The explicit cast throws InvalidCastException if a message of another drawing type
            // reaches this handler, so routing by DrawingType has to match this handler's generic
            // arguments.
            return CreateUIThreadDrawing((TCreateUIThreadDrawingMessage)message);
        }

        public void UpdateUIThreadDrawingSettings(IUIThreadDrawing uiThreadDrawing, IUpdateUIThreadDrawingSettingsMessage message)
        {
            ThreadAssert.IsUI();

            UpdateUIThreadDrawingSettings((TUIThreadDrawing)uiThreadDrawing, (TUpdateUIThreadDrawingMessage)message);
        }

        public ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing mainThreadDrawing)
        {
            // Messages for the UI side are built here on the main thread from its drawing;
            // CreateDrawing and UpdateUIThreadDrawingSettings then apply them under the UI-thread
            // check.
            ThreadAssert.IsMain();

            return CreateMessageToCreateUIThreadDrawing((TMainThreadDrawing)mainThreadDrawing);
        }

        public IUpdateUIThreadDrawingSettingsMessage NewUpdateUIThreadDrawingSettingsMessage(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();

            return CreateUpdateUIThreadDrawingSettingsMessage((TMainThreadDrawing)drawing);
        }

        public IUpdateMainThreadDrawingPointsMessage NewUpdateMainThreadDrawingPointsMessage(IUIThreadDrawing drawing)
        {
            // This is the reverse direction: the UI drawing's points are read under the UI-thread
            // check and then handed to UpdateMainThreadDrawingPoints, which checks for the main
            // thread.
            ThreadAssert.IsUI();

            return CreateUpdateMainThreadDrawingPointsMessage((TUIThreadDrawing)drawing);
        }

        public void UpdateMainThreadDrawingPoints(IMainThreadDrawing mainThreadDrawing, IUpdateMainThreadDrawingPointsMessage message)
        {
            ThreadAssert.IsMain();

            UpdateMainThreadDrawingPoints((TMainThreadDrawing)mainThreadDrawing, (TUpdateMainThreadDrawingMessage)message);
        }

        public void UpdateUIThreadDrawingPoints(IUIThreadDrawing uiThreadDrawing, IUpdateUIThreadDrawingPointsMessage message)
        {
            // No ThreadAssert runs here or in NewUpdateUIThreadDrawingPointsMessage; only the
            // casts check the argument types.
            UpdateUIThreadDrawingPoints((TUIThreadDrawing)uiThreadDrawing, (TUpdateUIThreadDrawingPointsMessage)message);
        }

        public IUpdateUIThreadDrawingPointsMessage NewUpdateUIThreadDrawingPointsMessage(IMainThreadDrawing mainThreadDrawing)
        {
            return CreateUpdateUIThreadDrawingPointsMessage((TMainThreadDrawing)mainThreadDrawing);
        }
    }
}
