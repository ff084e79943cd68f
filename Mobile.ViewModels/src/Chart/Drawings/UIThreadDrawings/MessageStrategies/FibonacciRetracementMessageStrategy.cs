/*
 * Converts a Fibonacci retracement between its main-thread model and its UI-thread drawing by
 * means of messages. The main-thread model feeds a create message, which CreateUIThreadDrawing
 * turns into the UI drawing. It also feeds later points and settings messages, which the UIThread
 * Update methods apply to that drawing. A UI-side change to the start or end goes back as a
 * main-thread points message, whose Price and DateTime are copied onto the main-thread points. The
 * main side's InstanceId fills the id slot of every message it builds, and the UI side's DrawingId
 * fills it on the way back.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciRetracement;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only, and only displayed levels are sent.
    /// </summary>
    [Export(typeof(IFibonacciRetracementMessageStrategy))]
    public sealed class FibonacciRetracementMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadFibonacciRetracement, IMainThreadFibonacciRetracement,
            CreateFibonacciRetracementMessage, UpdateUIThreadFibonacciRetracementSettingsMessage,
            UpdateMainThreadFibonacciRetracementMessage, UpdateUIThreadFibonacciRetracementPointsMessage>, IFibonacciRetracementMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadFibonacciRetracement uiThreadDrawing, UpdateUIThreadFibonacciRetracementPointsMessage message)
        {
            // The message's point objects are assigned as they are, replacing the UI drawing's
            // previous points rather than updating them in place.
            uiThreadDrawing.StartPoint = message.StartPoint;
            uiThreadDrawing.EndPoint = message.EndPoint;
        }

        protected override UpdateUIThreadFibonacciRetracementPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadFibonacciRetracement mainThreadDrawing)
        {
            return new UpdateUIThreadFibonacciRetracementPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.StartPoint.Clone(),
                mainThreadDrawing.EndPoint.Clone());
        }

        protected override CreateFibonacciRetracementMessage CreateMessageToCreateUIThreadDrawing(IMainThreadFibonacciRetracement drawing)
        {
            // IsPrototype is decided by a type test: a main-thread drawing that also implements
            // IMainThreadDrawingPrototype gives true, and any other gives false.
            return new CreateFibonacciRetracementMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadFibonacciRetracement CreateUIThreadDrawing(CreateFibonacciRetracementMessage message)
        {
            return new UIThreadFibonacciRetracement(
                message.DrawingId,
                message.OriginalDrawingId,
                message.StartPoint,
                message.EndPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadFibonacciRetracementSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadFibonacciRetracement drawing)
        {
            // Levels are filtered before they are sent, and each kept level is reduced to
            // percentage, dash, width and colour, so the UI never receives the IsDisplayed flag.
            // With five levels of which two are hidden, the array holds three; with none displayed
            // it is empty. ToArray runs the query at once, so the message does not hold a deferred
            // query over the main-thread Levels collection.
            return new UpdateUIThreadFibonacciRetracementSettingsMessage(
                drawing.InstanceId,
                drawing.Levels.Where(l => l.IsDisplayed).Select(l => new UIThreadDrawingLevel(l.Percentage, l.LineDash, l.LineWidth, l.Argb)).ToArray(),
                drawing.OpacityPercent,
                drawing.ShowPrices,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadFibonacciRetracement drawing, UpdateUIThreadFibonacciRetracementSettingsMessage message)
        {
            // The whole array is replaced, so levels hidden on the main side are absent here
            // rather than flagged.
            drawing.Levels = message.Levels;
            drawing.OpacityPercent = message.OpacityPercent;
            drawing.ShowPrices = message.ShowPrices;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadFibonacciRetracementMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadFibonacciRetracement drawing)
        {
            return new UpdateMainThreadFibonacciRetracementMessage(
                drawing.DrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadFibonacciRetracement drawing, UpdateMainThreadFibonacciRetracementMessage message)
        {
            // Price and DateTime are written into the point objects the main-thread drawing
            // already holds, so those references stay the same; no other member of the incoming
            // points is carried over.
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;
            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
