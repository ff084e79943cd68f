/*
 * Updates Fibonacci fan levels from the source drawing or re-adjusts the existing ones, using the
 * transformations provider in both cases.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan {

    public interface IFibonacciFanLevelsService {
        void UpdateRenderingModel(IFibonacciFanRenderingModel renderingModel, IUIThreadFibonacciFan sourceDrawing, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
        void AdjustLevels(IFibonacciFanRenderingModel renderingModel, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
    }
}
