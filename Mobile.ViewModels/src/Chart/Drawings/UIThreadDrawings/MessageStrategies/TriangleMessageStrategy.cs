/*
 * Converts a triangle between its main-thread model and its UI-thread drawing by means of
 * messages. Both sides name the three corners PointA, PointB and PointC, and every method keeps
 * that pairing, so each corner keeps its identity in both directions. Toward the UI, each point is
 * passed as its Clone() result in the create and points messages. Back toward the main thread,
 * each corner's Price and DateTime are copied onto the existing main-thread points, and settings
 * go toward the UI only.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Triangle;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Triangle;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    /// <summary>
    /// Points travel both ways (copied into the existing main-thread points on the way back);
    /// settings go from the main thread to the UI only.
    /// </summary>
    [Export(typeof(ITriangleMessageStrategy))]
    public sealed class TriangleMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadTriangle, IMainThreadTriangle,
            CreateTriangleMessage, UpdateUIThreadTriangleSettingsMessage,
            UpdateMainThreadTriangleMessage, UpdateUIThreadTrianglePointsMessage>, ITriangleMessageStrategy
    {
        protected override void UpdateUIThreadDrawingPoints(UIThreadTriangle uiThreadDrawing, UpdateUIThreadTrianglePointsMessage message)
        {
            // All three point objects from the message replace the UI drawing's corners as they
            // are; nothing is merged.
            uiThreadDrawing.PointA = message.PointA;
            uiThreadDrawing.PointB = message.PointB;
            uiThreadDrawing.PointC = message.PointC;
        }

        protected override UpdateUIThreadTrianglePointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadTriangle mainThreadDrawing)
        {
            return new UpdateUIThreadTrianglePointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.PointA.Clone(),
                mainThreadDrawing.PointB.Clone(),
                mainThreadDrawing.PointC.Clone());
        }

        protected override CreateTriangleMessage CreateMessageToCreateUIThreadDrawing(IMainThreadTriangle drawing)
        {
            // IsPrototype is true only when the main-thread triangle also implements
            // IMainThreadDrawingPrototype, and the main side's InstanceId becomes the UI drawing's
            // id.
            return new CreateTriangleMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.PointA.Clone(),
                drawing.PointB.Clone(),
                drawing.PointC.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadTriangle CreateUIThreadDrawing(CreateTriangleMessage message)
        {
            return new UIThreadTriangle(
                message.DrawingId,
                message.OriginalDrawingId,
                message.PointA,
                message.PointB,
                message.PointC,
                message.IsPrototype);
        }

        protected override UpdateUIThreadTriangleSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadTriangle drawing)
        {
            // UpdateUIThreadDrawingSettings applies these same six values one to one, so a setting
            // added here needs a matching assignment there.
            return new UpdateUIThreadTriangleSettingsMessage(
                drawing.InstanceId,
                drawing.OpacityPercent,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.IsLocked,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(UIThreadTriangle drawing, UpdateUIThreadTriangleSettingsMessage message)
        {
            drawing.OpacityPercent = message.OpacityPercent;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
        }

        protected override UpdateMainThreadTriangleMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadTriangle drawing)
        {
            // DrawingId identifies the drawing on this return path; it matches the InstanceId that
            // the create message carried.
            return new UpdateMainThreadTriangleMessage(
                drawing.DrawingId,
                drawing.PointA.Clone(),
                drawing.PointB.Clone(),
                drawing.PointC.Clone());
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadTriangle drawing, UpdateMainThreadTriangleMessage message)
        {
            // Values go into the point objects the main-thread triangle already holds rather than
            // replacing them, so their references stay the same. Only Price and DateTime are taken
            // from each incoming point.
            drawing.PointA.Price = message.PointA.Price;
            drawing.PointA.DateTime = message.PointA.DateTime;
            drawing.PointB.Price = message.PointB.Price;
            drawing.PointB.DateTime = message.PointB.DateTime;
            drawing.PointC.Price = message.PointC.Price;
            drawing.PointC.DateTime = message.PointC.DateTime;
        }
    }
}
