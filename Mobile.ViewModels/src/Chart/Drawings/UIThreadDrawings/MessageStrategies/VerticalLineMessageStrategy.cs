/*
 * Converts a vertical line between its main-thread model and its UI-thread drawing by means of
 * messages. Unlike the point-based strategies, the main-thread type here is IVerticalLine, and the
 * position is a single DateTime property. That value is put into messages without any Clone() call
 * and is assigned directly on both sides. Create and points messages send it toward the UI, the
 * main-thread points message sends it back, and settings go toward the UI only.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.VerticalLine;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// A vertical line has one coordinate, its time; it travels both ways, settings go to the UI only.
    /// </summary>
    [Export(typeof(IVerticalLineMessageStrategy))]
    public sealed class VerticalLineMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadVerticalLine, IVerticalLine,
            CreateVerticalLineMessage, UpdateUIThreadVerticalLineSettingsMessage,
            UpdateMainThreadVerticalLineMessage, UpdateUIThreadVerticalLinePointsMessage>, IVerticalLineMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadVerticalLine uiThreadDrawing, UpdateUIThreadVerticalLinePointsMessage message)
        {
            uiThreadDrawing.DateTime = message.DateTime;
        }

        protected override UpdateUIThreadVerticalLinePointsMessage CreateUpdateUIThreadDrawingPointsMessage(IVerticalLine mainThreadDrawing)
        {
            return new UpdateUIThreadVerticalLinePointsMessage(mainThreadDrawing.InstanceId, mainThreadDrawing.DateTime);
        }

        protected override CreateVerticalLineMessage CreateMessageToCreateUIThreadDrawing(IVerticalLine drawing)
        {
            // IsPrototype is true only when the line also implements IMainThreadDrawingPrototype,
            // and the main side's InstanceId becomes the UI drawing's id.
            return new CreateVerticalLineMessage(drawing.InstanceId, drawing.OriginalDrawingId, drawing.DateTime, drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadVerticalLine CreateUIThreadDrawing(CreateVerticalLineMessage message)
        {
            return new UIThreadVerticalLine(message.DrawingId, message.OriginalDrawingId, message.DateTime, message.IsPrototype);
        }

        protected override UpdateUIThreadVerticalLineSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IVerticalLine drawing)
        {
            // No opacity is sent for this drawing; the five values here are exactly those that
            // UpdateUIThreadDrawingSettings applies.
            return new UpdateUIThreadVerticalLineSettingsMessage(drawing.InstanceId, drawing.Argb, drawing.LineDash, drawing.LineWidth, drawing.IsLocked, drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadVerticalLine drawing, UpdateUIThreadVerticalLineSettingsMessage message)
        {
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadVerticalLineMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadVerticalLine drawing)
        {
            // DrawingId is the id that the create message took from the main side's InstanceId.
            return new UpdateMainThreadVerticalLineMessage(drawing.DrawingId, drawing.DateTime);
        }

        protected override void UpdateMainThreadDrawingPoints(IVerticalLine drawing, UpdateMainThreadVerticalLineMessage message)
        {
            // The main-thread DateTime is set straight from the message; it is the only position
            // data this drawing exchanges.
            drawing.DateTime = message.DateTime;
        }
    }
}
