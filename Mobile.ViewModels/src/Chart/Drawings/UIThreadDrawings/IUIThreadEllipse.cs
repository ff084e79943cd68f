/*
 * UI-thread ellipse with read-only A and C points and an opacity percentage.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadEllipse : IUIThreadDrawing
    {
        IPoint APoint { get; }

        IPoint CPoint { get; }

        int OpacityPercent { get; }
    }
}
