/*
 * Record carrying a rectangle's id with the new APoint and CPoint corners.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Rectangle
{
    public sealed record UpdateUIThreadRectanglePointsMessage(string DrawingId, IPoint APoint, IPoint CPoint) : IUpdateUIThreadDrawingPointsMessage;
}
