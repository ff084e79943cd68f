/*
 * Converts a horizontal line between its main-thread form (IHorizontalLine) and its UI-thread form
 * (UIThreadHorizontalLine) through the messages that DrawingTypeMessageHandlerBase asks for.
 * Creation packs InstanceId, OriginalDrawingId, Price and a prototype flag into a message, and the
 * UI drawing is built from it with InstanceId becoming its DrawingId. Settings messages are only
 * built from the main-thread line and applied to the UI line. Points messages, each carrying just
 * the price, go in both directions and are matched by that shared id.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.HorizontalLine;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Handler for the horizontal line. The line has a single Price instead of points, so every
    /// points message in either direction carries only that value.
    /// </summary>
    [Export(typeof(IHorizontalLineMessageStrategy))]
    public sealed class HorizontalLineMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadHorizontalLine, IHorizontalLine,
            CreateHorizontalLineMessage, UpdateUIThreadHorizontalLineSettingsMessage,
            UpdateMainThreadHorizontalLineMessage, UpdateUIThreadHorizontalLinePointsMessage>, IHorizontalLineMessageStrategy
    {
        #region DrawingTypeMessageHandlerBase members

        /// <summary>
        /// Applies a price sent from the main thread by overwriting the UI line's Price, with no
        /// comparison against the current value.
        /// </summary>
        protected override void UpdateUIThreadDrawingPoints(UIThreadHorizontalLine uiThreadDrawing, UpdateUIThreadHorizontalLinePointsMessage message)
        {
            uiThreadDrawing.Price = message.Price;
        }

        protected override UpdateUIThreadHorizontalLinePointsMessage CreateUpdateUIThreadDrawingPointsMessage(IHorizontalLine mainThreadDrawing)
        {
            // Keyed by the main-thread InstanceId, which CreateUIThreadDrawing stores as the UI
            // drawing's DrawingId.
            return new UpdateUIThreadHorizontalLinePointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.Price);

        }

        protected override CreateHorizontalLineMessage CreateMessageToCreateUIThreadDrawing(IHorizontalLine drawing)
        {
            // IsPrototype is not read from a property; it is true only when the main-thread line
            // also implements IMainThreadDrawingPrototype.
            return new CreateHorizontalLineMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.Price,
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadHorizontalLine CreateUIThreadDrawing(CreateHorizontalLineMessage message)
        {
            // Each message field maps one to one onto the constructor, so DrawingId here is the
            // InstanceId sent from the main thread.
            return new UIThreadHorizontalLine(
                message.DrawingId,
                message.OriginalDrawingId,
                message.Price,
                message.IsPrototype);
        }

        protected override UpdateUIThreadHorizontalLineSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IHorizontalLine drawing)
        {
            // Unlike the Fibonacci time zones and pitchfork handlers, no levels or OpacityPercent
            // are sent. UpdateUIThreadDrawingSettings accordingly sets only these five values.
            return new UpdateUIThreadHorizontalLineSettingsMessage(
                drawing.InstanceId,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        /// <summary>
        /// Every call overwrites all five style values at once. OpacityPercent on the UI line is
        /// never touched by this handler.
        /// </summary>
        protected override void UpdateUIThreadDrawingSettings(UIThreadHorizontalLine drawing, UpdateUIThreadHorizontalLineSettingsMessage message)
        {
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadHorizontalLineMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadHorizontalLine drawing)
        {
            // Only Price goes back to the main thread, and nothing is cloned here.
            return new UpdateMainThreadHorizontalLineMessage(drawing.DrawingId, drawing.Price);
        }

        /// <summary>
        /// Unlike the point-based handlers, there are no point objects to update in place, so Price
        /// is assigned directly.
        /// </summary>
        protected override void UpdateMainThreadDrawingPoints(IHorizontalLine drawing, UpdateMainThreadHorizontalLineMessage message)
        {
            drawing.Price = message.Price;
        }

        #endregion
    }
}
