/*
 * A UI-thread drawing of type Beam; the points and flags come entirely from UIThreadBeamBase.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadBeam : UIThreadBeamBase, IUIThreadBeam
    {
        public UIThreadBeam(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, startPoint, endPoint, UIThreadDrawingType.Beam, isPrototype)
        {
        }
    }
}
