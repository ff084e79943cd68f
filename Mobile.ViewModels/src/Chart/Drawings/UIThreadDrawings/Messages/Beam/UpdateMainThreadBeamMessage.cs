/*
 * Points update for the main thread; DrawingType is a stored parameter, not a fixed value.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam
{
    public sealed record UpdateMainThreadBeamMessage(string DrawingId, IPoint StartPoint, IPoint EndPoint, UIThreadDrawingType DrawingType) : IUpdateMainThreadDrawingPointsMessage;
}
