/*
 * Maps beam-style drawings between the main-thread IMainThreadBeam and a UI-thread object of type
 * TUIThreadBeamBase by building and applying message records. Settings and points go to the UI
 * side as messages built from the main-thread beam. Edited points come back and are written field
 * by field into the main-thread beam's existing points. Building the create message, creating the
 * UI drawing and building the main-thread points message are not overridden here, so each concrete
 * beam strategy must supply them.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    using Domain.Drawings.Beam;
    using Extensions;
    using Messages.Beam;

    public abstract class BeamMessageStrategyBase<TUIThreadBeamBase> : DrawingTypeMessageHandlerBase<TUIThreadBeamBase, IMainThreadBeam, CreateBeamMessage, UpdateUIThreadBeamSettingsMessage, UpdateMainThreadBeamMessage, UpdateUIThreadBeamPointsMessage>
        where TUIThreadBeamBase : UIThreadBeamBase
    {
        protected override void UpdateUIThreadDrawingPoints(TUIThreadBeamBase uiThreadDrawing, UpdateUIThreadBeamPointsMessage message)
        {
            // The message's point objects are assigned as they are, with no Clone here; the Clone
            // calls run when the message is built in CreateUpdateUIThreadDrawingPointsMessage.
            uiThreadDrawing.StartPoint = message.StartPoint;
            uiThreadDrawing.EndPoint = message.EndPoint;
        }

        /// <summary>
        /// The message is keyed by the main-thread InstanceId and carries copies of the start and
        /// end points.
        /// </summary>
        protected override UpdateUIThreadBeamPointsMessage CreateUpdateUIThreadDrawingPointsMessage(IMainThreadBeam mainThreadDrawing)
        {
            return new(mainThreadDrawing.InstanceId, mainThreadDrawing.StartPoint.Clone(), mainThreadDrawing.EndPoint.Clone());
        }

        protected override UpdateUIThreadBeamSettingsMessage CreateUpdateUIThreadDrawingSettingsMessage(IMainThreadBeam drawing)
        {
            return new(
                drawing.InstanceId,
                drawing.IsLocked,
                drawing.ShowAngle,
                drawing.ExtendToInfinity,
                drawing.Argb,
                drawing.LineDash,
                drawing.LineWidth,
                drawing.MagnetType);
        }

        protected override void UpdateUIThreadDrawingSettings(TUIThreadBeamBase drawing, UpdateUIThreadBeamSettingsMessage message)
        {
            drawing.ShowAngle = message.ShowAngle;
            drawing.ExtendToInfinity = message.ExtendToInfinity;
            drawing.Argb = message.Argb;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
            drawing.MagnetType = message.MagnetType;
            drawing.IsLocked = message.IsLocked;
        }

        protected override void UpdateMainThreadDrawingPoints(IMainThreadBeam drawing, UpdateMainThreadBeamMessage message)
        {
            // Price and DateTime are written into the existing StartPoint and EndPoint objects
            // rather than replacing them, so any code holding those point references sees the new
            // values.
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;

            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
