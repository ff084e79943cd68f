/*
 * Pairs a main-thread indicator series with its UI-thread copy in a new synchronization service.
 */
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    public interface ISingleDataSeriesSynchronizationServiceFactory
    {
        ISingleDataSeriesSynchronizationService Create(IndicatorDataSeries mainThreadDataSeries, IndicatorDataSeries uiThreadDataSeries);
    }
}
