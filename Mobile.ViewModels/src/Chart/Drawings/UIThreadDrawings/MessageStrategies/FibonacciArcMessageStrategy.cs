/*
 * Translates a Fibonacci arc between its main-thread and UI-thread forms. It builds creation,
 * points and settings messages from a main-thread drawing, builds or updates the UI drawing from
 * them, and writes points edited on the UI side back. Each message carries the drawing id: the
 * main drawing's InstanceId on the way out and the UI drawing's DrawingId on the way back, which
 * the creation message made equal. The overrides only map fields; when they run is decided by
 * DrawingTypeMessageHandlerBase.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciArc;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only, and only displayed levels are sent.
    /// </summary>
    [Export(typeof(IFibonacciArcMessageStrategy))]
    public sealed class FibonacciArcMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadFibonacciArc, IMainThreadFibonacciArc,
            CreateFibonacciArcMessage, UpdateUIThreadFibonacciArcSettingsMessage,
            UpdateMainThreadFibonacciArcMessage, UpdateUIThreadFibonacciArcPointsMessage>, IFibonacciArcMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadFibonacciArc uiThreadDrawing, UpdateUIThreadFibonacciArcPointsMessage message)
        {
            // The UI drawing takes the message's point objects as its own; no Clone is made here,
            // unlike in the outgoing messages.
            uiThreadDrawing.StartPoint = message.StartPoint;
            uiThreadDrawing.EndPoint = message.EndPoint;
        }

        protected override UpdateUIThreadFibonacciArcPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadFibonacciArc mainThreadDrawing)
        {
            return new UpdateUIThreadFibonacciArcPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.StartPoint.Clone(),
                mainThreadDrawing.EndPoint.Clone());
        }

        protected override CreateFibonacciArcMessage CreateMessageToCreateUIThreadDrawing(IMainThreadFibonacciArc drawing)
        {
            return new CreateFibonacciArcMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadFibonacciArc CreateUIThreadDrawing(CreateFibonacciArcMessage message)
        {
            return new UIThreadFibonacciArc(
                message.DrawingId,
                message.OriginalDrawingId,
                message.StartPoint,
                message.EndPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadFibonacciArcSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadFibonacciArc drawing)
        {
            // Hidden levels are dropped, and each displayed level is reduced to its percentage,
            // dash, width and colour. ToArray evaluates this now, so when no level is displayed
            // the message carries an empty array.
            return new UpdateUIThreadFibonacciArcSettingsMessage(
                drawing.InstanceId,
                drawing.Levels.Where(l => l.IsDisplayed).Select(l => new UIThreadDrawingLevel(l.Percentage, l.LineDash, l.LineWidth, l.Argb)).ToArray(),
                drawing.OpacityPercent,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadFibonacciArc drawing, UpdateUIThreadFibonacciArcSettingsMessage message)
        {
            // The whole level array is replaced rather than merged, so levels absent from the
            // message vanish from the UI drawing.
            drawing.Levels = message.Levels;
            drawing.OpacityPercent = message.OpacityPercent;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadFibonacciArcMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadFibonacciArc drawing)
        {
            // Each point passes through Clone before it leaves the UI drawing.
            return new UpdateMainThreadFibonacciArcMessage(
                drawing.DrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadFibonacciArc drawing, UpdateMainThreadFibonacciArcMessage message)
        {
            // Price and DateTime are written into the existing point objects instead of replacing
            // them, so code that holds those points sees the new values.
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;
            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
