/*
 * Translates a Fibonacci fan between its main-thread and UI-thread forms. The main drawing
 * supplies creation, points and settings messages for the UI drawing, and points edited on the UI
 * side come back to the main drawing. Messages are keyed by the main drawing's InstanceId going
 * out and by the UI drawing's DrawingId coming back; creation makes the two equal. The overrides
 * only map fields; their call order belongs to DrawingTypeMessageHandlerBase.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciFan;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only, and only displayed levels are sent.
    /// </summary>
    [Export(typeof(IFibonacciFanMessageStrategy))]
    public sealed class FibonacciFanMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadFibonacciFan, IMainThreadFibonacciFan,
            CreateFibonacciFanMessage, UpdateUIThreadFibonacciFanSettingsMessage,
            UpdateMainThreadFibonacciFanMessage, UpdateUIThreadFibonacciFanPointsMessage>, IFibonacciFanMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadFibonacciFan uiThreadDrawing, UpdateUIThreadFibonacciFanPointsMessage message)
        {
            // The message's point objects are assigned directly, without Clone.
            uiThreadDrawing.StartPoint = message.StartPoint;
            uiThreadDrawing.EndPoint = message.EndPoint;
        }

        protected override UpdateUIThreadFibonacciFanPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadFibonacciFan mainThreadDrawing)
        {
            return new UpdateUIThreadFibonacciFanPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.StartPoint.Clone(),
                mainThreadDrawing.EndPoint.Clone());
        }

        protected override CreateFibonacciFanMessage CreateMessageToCreateUIThreadDrawing(IMainThreadFibonacciFan drawing)
        {
            // The prototype flag reflects whether the main drawing implements
            // IMainThreadDrawingPrototype, and both points are Clone results.
            return new CreateFibonacciFanMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadFibonacciFan CreateUIThreadDrawing(CreateFibonacciFanMessage message)
        {
            return new UIThreadFibonacciFan(
                message.DrawingId,
                message.OriginalDrawingId,
                message.StartPoint,
                message.EndPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadFibonacciFanSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadFibonacciFan drawing)
        {
            // Price levels and time levels are filtered and mapped separately, each keeping only
            // displayed levels as percentage, dash, width and colour. ToArray fixes both lists
            // now. For example, two of five price levels displayed and no time levels displayed
            // give arrays of length 2 and 0.
            return new UpdateUIThreadFibonacciFanSettingsMessage(
                drawing.InstanceId,
                drawing.PriceLevels.Where(l => l.IsDisplayed).Select(l => new UIThreadDrawingLevel(l.Percentage, l.LineDash, l.LineWidth, l.Argb)).ToArray(),
                drawing.TimeLevels.Where(l => l.IsDisplayed).Select(l => new UIThreadDrawingLevel(l.Percentage, l.LineDash, l.LineWidth, l.Argb)).ToArray(),
                drawing.OpacityPercent,
                drawing.ShowPrices,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadFibonacciFan drawing, UpdateUIThreadFibonacciFanSettingsMessage message)
        {
            // Both level arrays are replaced whole, so the UI drawing shows exactly the levels in
            // the message.
            drawing.PriceLevels = message.PriceLevels;
            drawing.TimeLevels = message.TimeLevels;
            drawing.OpacityPercent = message.OpacityPercent;
            drawing.ShowPrices = message.ShowPrices;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadFibonacciFanMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadFibonacciFan drawing)
        {
            // The start and end points leave the UI drawing as Clone results, tagged with its
            // DrawingId.
            return new UpdateMainThreadFibonacciFanMessage(
                drawing.DrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadFibonacciFan drawing, UpdateMainThreadFibonacciFanMessage message)
        {
            // Only Price and DateTime are copied, into the existing point objects, so the main
            // drawing keeps its own points and references to them stay current.
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;
            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
