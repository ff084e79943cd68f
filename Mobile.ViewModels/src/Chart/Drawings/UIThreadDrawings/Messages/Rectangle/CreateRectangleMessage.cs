/*
 * Record asking for a rectangle spanned by two opposite corners, APoint and CPoint. DrawingType is
 * fixed by the record type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Rectangle
{
    public sealed record CreateRectangleMessage(string DrawingId, string OriginalDrawingId, IPoint APoint, IPoint CPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Rectangle;
    }
}
