/*
 * Converts ellipse drawings between the main-thread IMainThreadEllipse and the UI-thread
 * UIThreadEllipse by filling in the typed messages of DrawingTypeMessageHandlerBase. The main
 * thread names the two corners TopLeftPoint and BottomRightPoint. The UI drawing, and the messages
 * it builds, call the same corners APoint and CPoint. Settings cover colour, dash, width, opacity,
 * lock and magnet type, and they go only from the main thread to the UI.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    using Core.Container.Attributes;
    using Mobile.Domain.Drawings.Selection;
    using Domain.Drawings.Ellipse;
    using Extensions;
    using Messages.Ellipse;

    [Export(typeof(IEllipseMessageStrategy))]
    public sealed class EllipseMessageStrategy :
            DrawingTypeMessageHandlerBase<
                UIThreadEllipse, IMainThreadEllipse,
                CreateEllipseMessage, UpdateUIThreadEllipseSettingsMessage, UpdateMainThreadEllipseMessage, UpdateUIThreadEllipsePointsMessage>,
            IEllipseMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadEllipse uiThreadDrawing, UpdateUIThreadEllipsePointsMessage message)
        {
            // TopLeftPoint goes to APoint and BottomRightPoint goes to CPoint.
            // CreateUIThreadDrawing uses the same pairing, and UpdateMainThreadDrawingPoints
            // reverses it.
            uiThreadDrawing.APoint = message.TopLeftPoint;
            uiThreadDrawing.CPoint = message.BottomRightPoint;
        }

        protected override UpdateUIThreadEllipsePointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadEllipse mainThreadDrawing)
        {
            return new(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.TopLeftPoint.Clone(),
                mainThreadDrawing.BottomRightPoint.Clone());
        }

        protected override CreateEllipseMessage CreateMessageToCreateUIThreadDrawing(IMainThreadEllipse mainThreadDrawing)
        {
            // The last argument is true only when the main-thread ellipse also implements
            // IMainThreadDrawingPrototype; CreateUIThreadDrawing passes it on as IsPrototype.
            return new(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.OriginalDrawingId,
                mainThreadDrawing.TopLeftPoint.Clone(),
                mainThreadDrawing.BottomRightPoint.Clone(),
                mainThreadDrawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadEllipse CreateUIThreadDrawing(CreateEllipseMessage message)
        {
            // The UI ellipse keeps the message's DrawingId.
            // CreateUpdateMainThreadDrawingPointsMessage later sends that id back to the main
            // thread as the message key.
            return new(
                message.DrawingId,
                message.OriginalDrawingId,
                message.APoint,
                message.CPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadEllipseSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadEllipse mainThreadEllipse)
        {
            return new(
                mainThreadEllipse.InstanceId,
                mainThreadEllipse.Argb,
                mainThreadEllipse.LineDash,
                mainThreadEllipse.LineWidth,
                mainThreadEllipse.OpacityPercent,
                mainThreadEllipse.IsLocked,
                mainThreadEllipse.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(
            UIThreadEllipse uiThreadEllipse, UpdateUIThreadEllipseSettingsMessage message)
        {
            // The settings message has no ShowAngle or ExtendToInfinity, unlike the beam and
            // channel strategies; OpacityPercent is the ellipse-only field.
            uiThreadEllipse.Argb = message.Argb;
            uiThreadEllipse.LineDash = message.LineDash;
            uiThreadEllipse.LineWidth = message.LineWidth;
            uiThreadEllipse.OpacityPercent = message.OpacityPercent;

            uiThreadEllipse.IsLocked = message.IsLocked;
            uiThreadEllipse.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadEllipseMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadEllipse uiThreadEllipse)
        {
            return new(
                uiThreadEllipse.DrawingId,
                uiThreadEllipse.APoint.Clone(),
                uiThreadEllipse.CPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadEllipse mainThreadEllipse, UpdateMainThreadEllipseMessage message)
        {
            // Only Price and DateTime of the existing TopLeftPoint and BottomRightPoint change;
            // the point objects themselves are never replaced.
            mainThreadEllipse.TopLeftPoint.Price = message.APoint.Price;
            mainThreadEllipse.TopLeftPoint.DateTime = message.APoint.DateTime;

            mainThreadEllipse.BottomRightPoint.Price = message.CPoint.Price;
            mainThreadEllipse.BottomRightPoint.DateTime = message.CPoint.DateTime;
        }
    }
}
