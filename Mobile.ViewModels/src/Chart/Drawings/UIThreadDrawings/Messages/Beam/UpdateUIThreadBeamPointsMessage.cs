/*
 * UI-side points update: drawing id plus start and end points, with no DrawingType.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam
{
    public sealed record UpdateUIThreadBeamPointsMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint) : IUpdateUIThreadDrawingPointsMessage;
}
