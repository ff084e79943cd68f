/*
 * Builds the messages that carry a beam between its main-thread and UI-thread forms. It matches
 * the arrow line strategy except for the Beam type tag and the UI class it creates.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Beam;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies
{
    [Export(typeof(IBeamMessageStrategy))]
    public sealed class BeamMessageStrategy : BeamMessageStrategyBase<UIThreadBeam>, IBeamMessageStrategy
    {
        protected override CreateBeamMessage CreateMessageToCreateUIThreadDrawing(IMainThreadBeam drawing)
        {
            // The start and end points go through Clone before entering the message, and the
            // prototype flag comes from the drawing's runtime type.
            return new CreateBeamMessage(drawing.InstanceId, drawing.OriginalDrawingId, drawing.StartPoint.Clone(), drawing.EndPoint.Clone(),
                                         UIThreadDrawingType.Beam, drawing is IMainThreadDrawingPrototype);
        }

        protected override UIThreadBeam CreateUIThreadDrawing(CreateBeamMessage message)
        {
            return new UIThreadBeam(message.DrawingId, message.OriginalDrawingId, message.StartPoint, message.EndPoint, message.IsPrototype);
        }

        protected override UpdateMainThreadBeamMessage CreateUpdateMainThreadDrawingPointsMessage(UIThreadBeam drawing)
        {
            // Beams use the same message type as arrow lines, so only the Beam tag tells the two
            // apart.
            return new UpdateMainThreadBeamMessage(drawing.DrawingId, drawing.StartPoint.Clone(), drawing.EndPoint.Clone(), UIThreadDrawingType.Beam);
        }
    }
}
