/*
 * Updates Fibonacci arc levels from the source drawing or adjusts them; unlike the retracement,
 * fan and expansion level services, neither method takes a transformations provider.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc {

    public interface IFibonacciArcLevelsService {
        void UpdateRenderingModel(IFibonacciArcRenderingModel renderingModel, IUIThreadFibonacciArc sourceDrawing);
        void AdjustLevels(IFibonacciArcRenderingModel renderingModel);
    }
}
