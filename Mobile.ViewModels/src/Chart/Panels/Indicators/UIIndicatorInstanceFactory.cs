/*
 * Creates UI-thread indicator instances for a panel. It holds the factories, dispatchers and token
 * factory that every instance needs, so callers pass only settings and a panel context. Each call
 * builds a new UIThreadIndicatorInstance, whose constructor either starts its main-thread creation
 * or subscribes to the data source. Creating one therefore has side effects beyond allocation, and
 * the instance must be disposed to undo them.
 */
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public class UIIndicatorInstanceFactory : IUIIndicatorInstanceFactory
    {
        /// <summary>
        /// These dependencies are only passed on to each instance; this factory never calls them
        /// itself.
        /// </summary>
        private readonly IIndicatorDataSeriesSynchronizationServiceFactory _dataSeriesSynchronizationServiceFactory;
        private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;
        private readonly ISynchronizeIndicatorLineStylesUIThreadServiceFactory _lineStylesSynchronizationFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadIndicatorInstanceFactory _mainThreadIndicatorInstanceFactory;
        private readonly ISynchronizeIndicatorParameterValuesUIThreadServiceFactory _parameterValuesSynchronizationFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Stores its dependencies as given, without checks.
        /// </summary>
        public UIIndicatorInstanceFactory(IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
                                          ISynchronizeIndicatorLineStylesUIThreadServiceFactory lineStylesSynchronizationFactory,
                                          ISynchronizeIndicatorParameterValuesUIThreadServiceFactory parameterValuesSynchronizationFactory,
                                          IMainThreadIndicatorInstanceFactory mainThreadIndicatorInstanceFactory,
                                          IIndicatorDataSeriesSynchronizationServiceFactory dataSeriesSynchronizationServiceFactory,
                                          IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher,
                                          IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _indicatorDataSeriesFactory = indicatorDataSeriesFactory;
            _lineStylesSynchronizationFactory = lineStylesSynchronizationFactory;
            _parameterValuesSynchronizationFactory = parameterValuesSynchronizationFactory;
            _mainThreadIndicatorInstanceFactory = mainThreadIndicatorInstanceFactory;
            _dataSeriesSynchronizationServiceFactory = dataSeriesSynchronizationServiceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Nothing is cached: two calls with the same settings give two independent instances. Each
        /// has its own cancellation token and, once data is ready, its own main-thread indicator.
        /// </summary>
        public IUIThreadIndicatorInstance Create(IUIThreadIndicatorSettings settings, IPanelContext panelContext)
        {
            return new UIThreadIndicatorInstance(settings, panelContext, _indicatorDataSeriesFactory, _lineStylesSynchronizationFactory,
                                                 _parameterValuesSynchronizationFactory, _mainThreadIndicatorInstanceFactory,
                                                 _dataSeriesSynchronizationServiceFactory, _mainThreadDispatcher, _uiThreadDispatcher,
                                                 _privateCancellationTokenFactory);
        }
    }
}
