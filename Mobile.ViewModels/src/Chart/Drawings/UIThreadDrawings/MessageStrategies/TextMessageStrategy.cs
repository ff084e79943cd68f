/*
 * Converts a text box between its main-thread model and its UI-thread drawing by means of
 * messages. Its geometry is one anchor point plus a width and height in dp. The main side's
 * TopLeftPoint maps to the UI side's APoint, and the size passes unchanged in both directions.
 * Create and points messages carry that geometry toward the UI, and the main-thread points message
 * carries it back. A settings message carries text, font and colour values toward the UI only.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Text;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// The text box's anchor (A on the UI side, TopLeftPoint on the main side) and its size travel
    /// both ways; text and colours go to the UI only. The border colour is the drawing's Argb.
    /// </summary>
    [Export(typeof(ITextMessageStrategy))]
    public sealed class TextMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadText, IMainThreadText,
            CreateTextMessage, UpdateUIThreadTextSettingsMessage,
            UpdateMainThreadTextMessage, UpdateUIThreadTextPointsMessage>, ITextMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadText uiThreadDrawing, UpdateUIThreadTextPointsMessage message)
        {
            // The anchor object from the message replaces the UI drawing's previous one; width and
            // height are assigned as plain values.
            uiThreadDrawing.APoint = message.APoint;
            uiThreadDrawing.WidthInDp = message.WidthInDp;
            uiThreadDrawing.HeightInDp = message.HeightInDp;
        }

        protected override UpdateUIThreadTextPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadText mainThreadDrawing)
        {
            return new UpdateUIThreadTextPointsMessage(mainThreadDrawing.InstanceId, mainThreadDrawing.TopLeftPoint.Clone(),
                                                       mainThreadDrawing.WidthInDp, mainThreadDrawing.HeightInDp);
        }

        protected override CreateTextMessage CreateMessageToCreateUIThreadDrawing(IMainThreadText drawing)
        {
            // IsPrototype comes from a type test: it is true only when the drawing also implements
            // IMainThreadDrawingPrototype.
            return new CreateTextMessage(drawing.InstanceId, drawing.OriginalDrawingId, drawing.TopLeftPoint.Clone(),
                                         drawing.WidthInDp, drawing.HeightInDp, drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadText CreateUIThreadDrawing(CreateTextMessage message)
        {
            return new UIThreadText(message.DrawingId, message.OriginalDrawingId, message.APoint, message.WidthInDp,
                                    message.HeightInDp, message.IsPrototype);
        }

        protected override UpdateUIThreadTextSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadText drawing)
        {
            // Text, style, three colour-and-opacity pairs, lock and magnet mode make up the full
            // set, and UpdateUIThreadDrawingSettings reads every one of them back.
            return new UpdateUIThreadTextSettingsMessage(
                drawing.InstanceId,
                drawing.Text,
                drawing.TextSize,
                drawing.IsBold,
                drawing.IsItalic,
                drawing.TextArgb,
                drawing.TextColorOpacityPercent,
                drawing.BorderArgb,
                drawing.BorderOpacityPercent,
                drawing.BackgroundArgb,
                drawing.BackgroundColorOpacityPercent,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadText drawing, UpdateUIThreadTextSettingsMessage message)
        {
            drawing.Text = message.Text;
            drawing.TextSize = message.TextSize;
            drawing.IsBold = message.IsBold;
            drawing.IsItalic = message.IsItalic;
            drawing.TextArgb = message.TextArgb;
            drawing.TextColorOpacityPercent = message.TextColorOpacityPercent;
            // BorderArgb goes to the general Argb, while TextArgb and BackgroundArgb keep their
            // own properties; the opacity values follow the same split.
            drawing.Argb = message.BorderArgb;
            drawing.BorderOpacityPercent = message.BorderOpacityPercent;
            drawing.BackgroundArgb = message.BackgroundArgb;
            drawing.BackgroundOpacityPercent = message.BackgroundOpacityPercent;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadTextMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadText drawing)
        {
            return new UpdateMainThreadTextMessage(drawing.DrawingId, drawing.APoint.Clone(), drawing.WidthInDp, drawing.HeightInDp);
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadText drawing, UpdateMainThreadTextMessage message)
        {
            // Only the anchor's Price and DateTime are copied into the existing TopLeftPoint,
            // which keeps that reference, while the size is assigned outright. Moving and resizing
            // the box on the UI side therefore updates all four values from one message.
            drawing.TopLeftPoint.Price = message.APoint.Price;
            drawing.TopLeftPoint.DateTime = message.APoint.DateTime;
            drawing.WidthInDp = message.WidthInDp;
            drawing.HeightInDp = message.HeightInDp;
        }
    }
}
