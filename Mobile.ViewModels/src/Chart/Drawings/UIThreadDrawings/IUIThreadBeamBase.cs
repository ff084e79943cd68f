/*
 * Common UI-thread beam contract: read-only start and end IPoint, a settable infinity flag, plus
 * the show-angle option interface.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadBeamBase : IUIThreadDrawing, IDrawingWithShowAngleOption
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
        bool ExtendToInfinity { get; set; }
    }
}
