/*
 * Main-thread update carrying a pitchfork's id and all three points together. DrawingType is fixed
 * to Pitchfork.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Pitchfork
{
    public sealed record UpdateMainThreadPitchforkMessage(string DrawingId, IPoint PointA, IPoint PointB, IPoint PointC) : IUpdateMainThreadDrawingPointsMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Pitchfork;
    }
}
