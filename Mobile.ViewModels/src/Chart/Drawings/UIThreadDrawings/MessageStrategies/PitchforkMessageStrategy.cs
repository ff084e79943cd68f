/*
 * Converts a pitchfork drawing between its three-point main-thread model and its UI-thread
 * counterpart by overriding the DrawingTypeMessageHandlerBase hooks. It follows the same pattern
 * as the Fibonacci timezones strategy but carries PointA, PointB and PointC, and its settings
 * messages also carry PitchforkType. Outgoing points are taken through Clone(). Incoming UI edits
 * are written into the main drawing's existing point objects.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Pitchfork;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    [Export(typeof(IPitchforkMessageStrategy))]
    public sealed class PitchforkMessageStrategy :
        DrawingTypeMessageHandlerBase<UIThreadPitchfork, IMainThreadPitchfork,
            CreatePitchforkMessage, UpdateUIThreadPitchforkSettingsMessage,
            UpdateMainThreadPitchforkMessage, UpdateUIThreadPitchforkPointsMessage>, IPitchforkMessageStrategy
    {
        #region DrawingTypeMessageHandlerBase members

        /// <summary>
        /// All three point objects are assigned straight from the message; the messages this class
        /// builds already hold Clone results, not the main drawing's own points.
        /// </summary>
        protected override void UpdateUIThreadDrawingPoints(UIThreadPitchfork uiThreadDrawing, UpdateUIThreadPitchforkPointsMessage message)
        {
            uiThreadDrawing.PointA = message.PointA;
            uiThreadDrawing.PointB = message.PointB;
            uiThreadDrawing.PointC = message.PointC;
        }

        protected override UpdateUIThreadPitchforkPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadPitchfork mainThreadDrawing)
        {
            return new UpdateUIThreadPitchforkPointsMessage(
                mainThreadDrawing.InstanceId,
                mainThreadDrawing.PointA.Clone(),
                mainThreadDrawing.PointB.Clone(), 
                mainThreadDrawing.PointC.Clone());

        }

        /// <summary>
        /// IsPrototype is true only when the main-thread object also implements
        /// IMainThreadDrawingPrototype; CreateUIThreadDrawing passes the id, original id, the three
        /// points and this flag to the UIThreadPitchfork constructor in the same order.
        /// </summary>
        protected override CreatePitchforkMessage CreateMessageToCreateUIThreadDrawing(IMainThreadPitchfork drawing)
        {
            return new CreatePitchforkMessage(
                drawing.InstanceId,
                drawing.OriginalDrawingId,
                drawing.PointA.Clone(),
                drawing.PointB.Clone(), 
                drawing.PointC.Clone(),
                drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadPitchfork CreateUIThreadDrawing(CreatePitchforkMessage message)
        {
            return new UIThreadPitchfork(
                message.DrawingId,
                message.OriginalDrawingId,
                message.PointA,
                message.PointB, 
                message.PointC,
                message.IsPrototype);
        }

        protected override UpdateUIThreadPitchforkSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadPitchfork drawing)
        {
            // PitchforkType travels beside the levels, and hidden levels are dropped; a pitchfork
            // whose levels are all hidden sends an empty array.
            return new UpdateUIThreadPitchforkSettingsMessage(
                drawing.InstanceId,
                drawing.PitchforkType,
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
        /// Every settings value is applied, including PitchforkType, for which the Fibonacci
        /// timezones drawing has no equivalent.
        /// </summary>
        protected override void UpdateUIThreadDrawingSettings(UIThreadPitchfork drawing, UpdateUIThreadPitchforkSettingsMessage message)
        {
            drawing.Levels = message.Levels;
            drawing.PitchforkType = message.PitchforkType;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.IsLocked = message.IsLocked;
            drawing.MagnetType = message.MagnetType;
            drawing.OpacityPercent = message.OpacityPercent;

        }

        /// <summary>
        /// DrawingId serves as the message id here, the UI-side counterpart of the InstanceId used
        /// in the messages sent toward the UI thread.
        /// </summary>
        protected override UpdateMainThreadPitchforkMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadPitchfork drawing)
        {
            return new UpdateMainThreadPitchforkMessage(drawing.DrawingId, drawing.PointA.Clone(), drawing.PointB.Clone(), drawing.PointC.Clone());
        }

        /// <summary>
        /// Each point's Price and DateTime are updated in place, point by point, so references to
        /// PointA, PointB and PointC held elsewhere stay valid and see the new values.
        /// </summary>
        protected override void UpdateMainThreadDrawingPoints(IMainThreadPitchfork drawing, UpdateMainThreadPitchforkMessage message)
        {
            drawing.PointA.Price = message.PointA.Price;
            drawing.PointA.DateTime = message.PointA.DateTime;

            drawing.PointB.Price = message.PointB.Price;
            drawing.PointB.DateTime = message.PointB.DateTime;

            drawing.PointC.Price = message.PointC.Price;
            drawing.PointC.DateTime = message.PointC.DateTime;

        }

        #endregion
    }
}
