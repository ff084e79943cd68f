/*
 * UI-thread rectangle with read-only A and C points and opacity, the same members as the ellipse
 * interface.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadRectangle : IUIThreadDrawing
    {
        IPoint APoint { get; }

        IPoint CPoint { get; }

        int OpacityPercent { get; }
    }
}
