/*
 * Holds UI-thread state for a rectangle. The constructor's start and end points are stored as
 * APoint and CPoint, the same layout as the ellipse, and OpacityPercent stays 0 until assigned
 * after creation.
 */
using Mobile.Domain.Drawings;


namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadRectangle
        : UIThreadDrawingBase, IUIThreadRectangle
    {
        public UIThreadRectangle(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.Rectangle, isPrototype)
        {
            APoint = startPoint;
            CPoint = endPoint;
        }

        public IPoint APoint { get; set; }
        public IPoint CPoint { get; set; }
        public int OpacityPercent { get; set; }
    }
}
