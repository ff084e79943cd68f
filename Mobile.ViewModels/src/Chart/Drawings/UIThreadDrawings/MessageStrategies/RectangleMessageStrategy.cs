/*
 * Converts a rectangle between its main-thread model and its UI-thread drawing by means of
 * messages. The main side names the corners TopLeftPoint and BottomRightPoint, while the UI side
 * names them APoint and CPoint. Every method maps top-left to A and bottom-right to C, in both
 * directions. Outgoing messages carry each corner's Clone() result, and on the way back only each
 * corner's Price and DateTime are copied onto the main-thread corner objects.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Rectangle;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only.
    /// </summary>
    [Export(typeof(IRectangleMessageStrategy))]
    public sealed class RectangleMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadRectangle, IMainThreadRectangle,
            CreateRectangleMessage, UpdateUIThreadRectangleSettingsMessage,
            UpdateMainThreadRectangleMessage, UpdateUIThreadRectanglePointsMessage>, IRectangleMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadRectangle uiThreadDrawing, UpdateUIThreadRectanglePointsMessage message)
        {
            // The UI drawing takes the message's point objects directly in place of its old
            // corners; nothing is merged.
            uiThreadDrawing.APoint = message.APoint;
            uiThreadDrawing.CPoint = message.CPoint;
        }

        protected override UpdateUIThreadRectanglePointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadRectangle mainThreadDrawing)
        {
            return new UpdateUIThreadRectanglePointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.TopLeftPoint.Clone(),
                mainThreadDrawing.BottomRightPoint.Clone());
        }

        protected override CreateRectangleMessage CreateMessageToCreateUIThreadDrawing(IMainThreadRectangle drawing)
        {
            // IsPrototype is true only when the main-thread rectangle also implements
            // IMainThreadDrawingPrototype, and the main side's InstanceId becomes the UI drawing's
            // id.
            return new CreateRectangleMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.TopLeftPoint.Clone(),
                drawing.BottomRightPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadRectangle CreateUIThreadDrawing(CreateRectangleMessage message)
        {
            return new UIThreadRectangle(
                message.DrawingId,
                message.OriginalDrawingId,
                message.APoint,
                message.CPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadRectangleSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadRectangle drawing)
        {
            // UpdateUIThreadDrawingSettings applies these same six values one to one, so a setting
            // added here needs a matching assignment there, or the UI never sees it.
            return new UpdateUIThreadRectangleSettingsMessage(
                drawing.InstanceId,
                drawing.OpacityPercent,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadRectangle drawing, UpdateUIThreadRectangleSettingsMessage message)
        {
            drawing.OpacityPercent = message.OpacityPercent;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadRectangleMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadRectangle drawing)
        {
            // The UI drawing's DrawingId is the message id here; it pairs with the main side's
            // InstanceId that the create message carried.
            return new UpdateMainThreadRectangleMessage(
                drawing.DrawingId,
                drawing.APoint.Clone(),
                drawing.CPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadRectangle drawing, UpdateMainThreadRectangleMessage message)
        {
            // Mapping back mirrors the outgoing one: A goes to TopLeftPoint and C to
            // BottomRightPoint. The values are written into the existing point objects, so their
            // references stay the same.
            drawing.TopLeftPoint.Price = message.APoint.Price;
            drawing.TopLeftPoint.DateTime = message.APoint.DateTime;
            drawing.BottomRightPoint.Price = message.CPoint.Price;
            drawing.BottomRightPoint.DateTime = message.CPoint.DateTime;
        }
    }
}
