/*
 * Holds UI-thread state for a triangle. The constructor's point1, point2 and point3 become PointA,
 * PointB and PointC in that order, and OpacityPercent stays 0 until assigned after creation.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadTriangle
        : UIThreadDrawingBase, IUIThreadTriangle
    {
        public UIThreadTriangle(string drawingId, string originalDrawingId, IPoint point1, IPoint point2, IPoint point3,
            bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.Triangle, isPrototype)
        {
            PointA = point1;
            PointB = point2;
            PointC = point3;
        }

        public IPoint PointA { get; set; }
        public IPoint PointB { get; set; }
        public IPoint PointC { get; set; }
        public int OpacityPercent { get; set; }
    }
}
