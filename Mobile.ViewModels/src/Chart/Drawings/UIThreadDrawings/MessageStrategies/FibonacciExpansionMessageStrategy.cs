/*
 * Translates a Fibonacci expansion, defined by points A, B and C, between its main-thread and
 * UI-thread forms. Creation and settings messages flow from the main drawing to the UI drawing,
 * while points flow both ways. Outgoing messages carry the main drawing's InstanceId and returning
 * ones carry the UI drawing's DrawingId, which the creation message set equal. The overrides only
 * map fields; when they are called is decided by DrawingTypeMessageHandlerBase.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.FibonacciExpansion;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only, and only displayed levels are sent.
    /// </summary>
    [Export(typeof(IFibonacciExpansionMessageStrategy))]
    public sealed class FibonacciExpansionMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadFibonacciExpansion, IMainThreadFibonacciExpansion,
            CreateFibonacciExpansionMessage, UpdateUIThreadFibonacciExpansionSettingsMessage,
            UpdateMainThreadFibonacciExpansionMessage, UpdateUIThreadFibonacciExpansionPointsMessage>, IFibonacciExpansionMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadFibonacciExpansion uiThreadDrawing, UpdateUIThreadFibonacciExpansionPointsMessage message)
        {
            // All three points are replaced by the message's objects as they are, with no Clone on
            // this side.
            uiThreadDrawing.APoint = message.APoint;
            uiThreadDrawing.BPoint = message.BPoint;
            uiThreadDrawing.CPoint = message.CPoint;
        }

        protected override UpdateUIThreadFibonacciExpansionPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadFibonacciExpansion mainThreadDrawing)
        {
            // Each of A, B and C goes through Clone before entering the message.
            return new UpdateUIThreadFibonacciExpansionPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.APoint.Clone(),
                mainThreadDrawing.BPoint.Clone(),
                mainThreadDrawing.CPoint.Clone());
        }

        protected override CreateFibonacciExpansionMessage CreateMessageToCreateUIThreadDrawing(IMainThreadFibonacciExpansion drawing)
        {
            // The prototype flag is true only when the main drawing implements
            // IMainThreadDrawingPrototype.
            return new CreateFibonacciExpansionMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.APoint.Clone(),
                drawing.BPoint.Clone(),
                drawing.CPoint.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadFibonacciExpansion CreateUIThreadDrawing(CreateFibonacciExpansionMessage message)
        {
            return new UIThreadFibonacciExpansion(
                message.DrawingId,
                message.OriginalDrawingId,
                message.APoint,
                message.BPoint,
                message.CPoint,
                message.IsPrototype);
        }

        protected override UpdateUIThreadFibonacciExpansionSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadFibonacciExpansion drawing)
        {
            // Only displayed levels are sent, each cut down to percentage, dash, width and colour.
            // ToArray fixes the list now and yields an empty array when no level is displayed.
            // ShowPrices is the one setting here that the arc message lacks.
            return new UpdateUIThreadFibonacciExpansionSettingsMessage(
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

        protected override void UpdateUIThreadDrawingSettings(UIThreadFibonacciExpansion drawing, UpdateUIThreadFibonacciExpansionSettingsMessage message)
        {
            // Assigning the array swaps the whole level set, so a level hidden on the main side
            // disappears here.
            drawing.Levels = message.Levels;
            drawing.OpacityPercent = message.OpacityPercent;
            // Like the other settings, ShowPrices travels only from the main thread to the UI.
            drawing.ShowPrices = message.ShowPrices;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadFibonacciExpansionMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadFibonacciExpansion drawing)
        {
            // The UI drawing's DrawingId addresses the main drawing, and the points are sent as
            // Clone results.
            return new UpdateMainThreadFibonacciExpansionMessage(
                drawing.DrawingId,
                drawing.APoint.Clone(),
                drawing.BPoint.Clone(),
                drawing.CPoint.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadFibonacciExpansion drawing, UpdateMainThreadFibonacciExpansionMessage message)
        {
            // Values go into the existing A, B and C objects field by field, so references to
            // those points elsewhere stay valid and see the edit.
            drawing.APoint.Price = message.APoint.Price;
            drawing.APoint.DateTime = message.APoint.DateTime;
            drawing.BPoint.Price = message.BPoint.Price;
            drawing.BPoint.DateTime = message.BPoint.DateTime;
            drawing.CPoint.Price = message.CPoint.Price;
            drawing.CPoint.DateTime = message.CPoint.DateTime;
        }
    }
}
