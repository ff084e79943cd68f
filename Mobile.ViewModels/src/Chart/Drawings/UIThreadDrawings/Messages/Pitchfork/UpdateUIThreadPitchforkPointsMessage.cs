/*
 * Record carrying a pitchfork's id with new points A, B and C, always all three together.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Pitchfork
{
    public sealed record UpdateUIThreadPitchforkPointsMessage(string DrawingId, IPoint PointA, IPoint PointB, IPoint PointC) : IUpdateUIThreadDrawingPointsMessage;
}
