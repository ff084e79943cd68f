/*
 * Create request with ids, A and C points and a prototype flag; DrawingType always returns
 * Ellipse.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Ellipse
{
    public sealed record CreateEllipseMessage(string DrawingId, string OriginalDrawingId, IPoint APoint, IPoint CPoint, bool IsPrototype) : ICreateDrawingMessage
    {
        public UIThreadDrawingType DrawingType => UIThreadDrawingType.Ellipse;
    }
}
