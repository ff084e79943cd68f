/*
 * Holds the UI dispatcher given at construction and passes it to each new service, so callers
 * supply only the two series. Each service is subscribed as soon as it is created, and the caller
 * must dispose it.
 */
using Core.Tools.Threading;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    public sealed class SingleDataSeriesSynchronizationServiceFactory : ISingleDataSeriesSynchronizationServiceFactory
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public SingleDataSeriesSynchronizationServiceFactory(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public ISingleDataSeriesSynchronizationService Create(IndicatorDataSeries mainThreadDataSeries, IndicatorDataSeries uiThreadDataSeries)
        {
            return new SingleDataSeriesSynchronizationService(mainThreadDataSeries, uiThreadDataSeries, _uiThreadDispatcher);
        }
    }
}
