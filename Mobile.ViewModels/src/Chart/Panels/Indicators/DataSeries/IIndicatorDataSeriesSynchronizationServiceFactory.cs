/*
 * Builds a synchronization service over a main-thread array and a UI-thread array of indicator
 * data series.
 */
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    public interface IIndicatorDataSeriesSynchronizationServiceFactory
    {
        IIndicatorDataSeriesSynchronizationService Create(IndicatorDataSeries[] mainThreadDataSeries,
            IndicatorDataSeries[] uiThreadDataSeries);
    }
}
