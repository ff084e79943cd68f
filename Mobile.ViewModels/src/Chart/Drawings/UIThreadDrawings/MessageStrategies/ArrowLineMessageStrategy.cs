/*
 * Builds the messages that carry an arrow line between its main-thread and UI-thread forms,
 * reusing the shared beam strategy base and tagging each message as ArrowLine.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Beam;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    [Export(typeof(IArrowLineMessageStrategy))]
    public sealed class ArrowLineMessageStrategy : BeamMessageStrategyBase<UIThreadArrowLine>, IArrowLineMessageStrategy
    {
        protected override CreateBeamMessage CreateMessageToCreateUIThreadDrawing(IMainThreadBeam drawing)
        {
            // The main drawing's InstanceId becomes the message's DrawingId. IsPrototype is true
            // only when the drawing implements IMainThreadDrawingPrototype.
            return new CreateBeamMessage(drawing.InstanceId, drawing.OriginalDrawingId, drawing.StartPoint.Clone(), drawing.EndPoint.Clone(),
                                         UIThreadDrawingType.ArrowLine, drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadArrowLine CreateUIThreadDrawing(CreateBeamMessage message)
        {
            return new UIThreadArrowLine(message.DrawingId, message.OriginalDrawingId, message.StartPoint, message.EndPoint, message.IsPrototype);
        }

        protected override UpdateMainThreadBeamMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadArrowLine drawing)
        {
            // The UI drawing's DrawingId is sent back as the id, which pairs this update with the
            // drawing that the creation message set up.
            return new UpdateMainThreadBeamMessage(drawing.DrawingId, drawing.StartPoint.Clone(), drawing.EndPoint.Clone(), UIThreadDrawingType.ArrowLine);
        }
    }
}
