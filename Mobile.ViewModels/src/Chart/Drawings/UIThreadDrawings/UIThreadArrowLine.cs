/*
 * A beam-style UI-thread drawing tagged with the ArrowLine type; all its state and behavior come
 * from UIThreadBeamBase.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadArrowLine : UIThreadBeamBase, IUIThreadArrowLine
    {
        public UIThreadArrowLine(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint,
            bool isPrototype) : base(drawingId, originalDrawingId, startPoint, endPoint, UIThreadDrawingType.ArrowLine, isPrototype)
        {
        }
    }
}
