/*
 * Adds the start and end points and two display flags that beam-type drawings share. The points
 * are set in the constructor, and like the flags they can be reassigned with no change event
 * raised by these setters.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public abstract class UIThreadBeamBase : UIThreadDrawingBase, IUIThreadBeamBase
    {
        protected UIThreadBeamBase(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, UIThreadDrawingType drawingType, bool isPrototype): base(
            drawingId, originalDrawingId, drawingType, isPrototype)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; set; }

        public IPoint EndPoint { get; set; }
        public bool ExtendToInfinity { get; set; }
        
        public bool ShowAngle { get; set; }
    }
}
