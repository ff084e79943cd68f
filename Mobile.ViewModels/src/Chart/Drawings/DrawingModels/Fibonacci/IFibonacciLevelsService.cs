/*
 * Updates the levels of a Fibonacci retracement rendering model from its source UI-thread drawing,
 * or re-adjusts the existing levels; both paths use the transformations provider.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci {

    public interface IFibonacciLevelsService {
        void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement sourceDrawing, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
        /// <summary>
        /// Takes no source drawing, only the model and the provider.
        /// </summary>
        void AdjustLevels(IFibonacciRetracementRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
    }
}
