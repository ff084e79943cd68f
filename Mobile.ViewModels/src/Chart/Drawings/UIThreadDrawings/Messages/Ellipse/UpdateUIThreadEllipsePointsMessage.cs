/*
 * UI-side points update that names the corners TopLeftPoint and BottomRightPoint instead of A and
 * C.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Ellipse
{
    public sealed record UpdateUIThreadEllipsePointsMessage(string DrawingId, IPoint TopLeftPoint, IPoint BottomRightPoint) : IUpdateUIThreadDrawingPointsMessage;
}
