/*
 * Updates or adjusts Fibonacci expansion levels; both methods take the transformations provider
 * and the screen bounds, and it is the only level service here that needs bounds.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion {

    public interface IFibonacciExpansionLevelsService {
        void UpdateRenderingModel(IFibonacciExpansionRenderingModel renderingModel, IUIThreadFibonacciExpansion sourceDrawing, IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds);
        void AdjustLevels(IFibonacciExpansionRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds);
    }
}
