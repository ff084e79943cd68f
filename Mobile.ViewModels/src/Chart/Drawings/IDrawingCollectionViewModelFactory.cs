/*
 * Creates a drawing collection view model from the main-thread drawing repository and the chart's
 * period and JSON contexts.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingCollectionViewModelFactory {
        IDrawingCollectionViewModel Create(IMainThreadDrawingRepository mainThreadDrawingRepository, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
    }
}
