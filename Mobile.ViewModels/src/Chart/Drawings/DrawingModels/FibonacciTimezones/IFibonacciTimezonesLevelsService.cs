/*
 * Updates or adjusts time-zone levels using explicit top and bottom values rather than a
 * transformations provider or screen bounds.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones {

    public interface IFibonacciTimezonesLevelsService {
        void UpdateRenderingModel(
            IFibonacciTimezonesRenderingModel renderingModel,
            IUIThreadFibonacciTimezones sourceDrawing,
            double top,
            double bottom);

        void AdjustLevels(IFibonacciTimezonesRenderingModel renderingModel, double top, double bottom);
    }
}
