/*
 * Converts a Fibonacci timezones drawing between its main-thread model and its UI-thread
 * counterpart by overriding the DrawingTypeMessageHandlerBase hooks. Main-thread state goes out in
 * create, points and settings messages, with the start and end points taken through Clone(). The
 * UI side applies those messages by plain assignment. Point edits made on the UI thread travel
 * back in an UpdateMainThreadFibonacciTimezonesMessage, and its price and time are written into
 * the main drawing's existing point objects.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciTimezones;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// MessageHandlerProvider hands this instance out for UIThreadDrawingType.FibonacciTimezones.
    /// </summary>
    [Export(typeof(IFibonacciTimezonesMessageStrategy))]
    public sealed class FibonacciTimezonesMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadFibonacciTimezones, IMainThreadFibonacciTimezones,
            CreateFibonacciTimezonesMessage, UpdateUIThreadFibonacciTimezonesSettingsMessage,
            UpdateMainThreadFibonacciTimezonesMessage, UpdateUIThreadFibonacciTimezonesPointsMessage>, IFibonacciTimezonesMessageStrategy
    {
        #region DrawingTypeMessageHandlerBase members

        /// <summary>
        /// The message's point objects are stored as they are, with no Clone here; the messages
        /// this class builds already hold Clone results rather than the main drawing's own points.
        /// </summary>
        protected override void UpdateUIThreadDrawingPoints(UIThreadFibonacciTimezones uiThreadDrawing, UpdateUIThreadFibonacciTimezonesPointsMessage message)
        {
            uiThreadDrawing.StartPoint = message.StartPoint;
            uiThreadDrawing.EndPoint = message.EndPoint;
            
        }

        protected override UpdateUIThreadFibonacciTimezonesPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadFibonacciTimezones mainThreadDrawing)
        {
            return new UpdateUIThreadFibonacciTimezonesPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.StartPoint.Clone(),
                mainThreadDrawing.EndPoint.Clone());
        }

        /// <summary>
        /// IsPrototype is a runtime type test and is true only when the main-thread object also
        /// implements IMainThreadDrawingPrototype; CreateUIThreadDrawing passes these same five
        /// values, in order, to the UIThreadFibonacciTimezones constructor.
        /// </summary>
        protected override CreateFibonacciTimezonesMessage CreateMessageToCreateUIThreadDrawing(IMainThreadFibonacciTimezones drawing)
        {
            return new CreateFibonacciTimezonesMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadFibonacciTimezones CreateUIThreadDrawing(CreateFibonacciTimezonesMessage message)
        {
            return new UIThreadFibonacciTimezones(
                message.DrawingId,
                message.OriginalDrawingId,
                message.StartPoint,
                message.EndPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadFibonacciTimezonesSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadFibonacciTimezones drawing)
        {
            // Only levels with IsDisplayed reach the UI thread, each cut down to percentage, dash,
            // width and colour; five levels with two hidden give an array of three, and no
            // displayed levels give an empty array, not null.
            return new UpdateUIThreadFibonacciTimezonesSettingsMessage(
                drawing.InstanceId,
                drawing.Levels.Where(l => l.IsDisplayed).Select(l => new UIThreadDrawingLevel(l.Percentage, l.LineDash, l.LineWidth, l.Argb)).ToArray(),
                drawing.OpacityPercent,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType
            );
        }

        /// <summary>
        /// Every settings value is overwritten, and Levels receives the array that was already
        /// filtered when the message was built.
        /// </summary>
        protected override void UpdateUIThreadDrawingSettings(UIThreadFibonacciTimezones drawing, UpdateUIThreadFibonacciTimezonesSettingsMessage message)
        {
            drawing.Levels = message.Levels;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
            drawing.OpacityPercent = message.OpacityPercent;
        }

        protected override UpdateMainThreadFibonacciTimezonesMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadFibonacciTimezones drawing)
        {
            return new UpdateMainThreadFibonacciTimezonesMessage(drawing.DrawingId, drawing.StartPoint.Clone(), drawing.EndPoint.Clone());
        }

        /// <summary>
        /// Price and DateTime are written into the existing StartPoint and EndPoint objects instead
        /// of replacing them, so other holders of those references see the new coordinates; any
        /// other members of the points stay unchanged.
        /// </summary>
        protected override void UpdateMainThreadDrawingPoints(IMainThreadFibonacciTimezones drawing, UpdateMainThreadFibonacciTimezonesMessage message)
        {
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;

            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }

        #endregion
    }
}
