/*
 * UI-thread triangle with read-only points A, B and C and an opacity percentage.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadTriangle : IUIThreadDrawing
    {
        IPoint PointA { get; }

        IPoint PointB { get; }

        IPoint PointC { get; }

        int OpacityPercent { get; }
    }
}
