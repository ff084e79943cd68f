/*
 * Adjusts level text for a fan; price levels use the show-price flag, the symbol and the
 * transformations provider, while time levels need only the level.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan {

    public interface IFibonacciFanLevelTextAdjustingService {
        void AdjustPriceLevelText(ILevelRenderingModel level, bool showPrice, IThreadSafeChartSymbol symbol, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
        void AdjustTimeLevelText(ILevelRenderingModel level);
    }
}
