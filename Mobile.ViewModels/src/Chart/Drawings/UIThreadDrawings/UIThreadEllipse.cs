/*
 * Holds UI-thread state for an ellipse. The constructor's start and end points are stored as
 * APoint and CPoint, and OpacityPercent stays 0 until it is assigned after creation.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadEllipse
        : UIThreadDrawingBase, IUIThreadEllipse
    {
        public UIThreadEllipse(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.Ellipse, isPrototype)
        {
            APoint = startPoint;
            CPoint = endPoint;
        }

        public IPoint APoint { get; set; }
        public IPoint CPoint { get; set; }
        public int OpacityPercent { get; set; }
    }
}
