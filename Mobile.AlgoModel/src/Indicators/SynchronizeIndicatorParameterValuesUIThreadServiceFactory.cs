/*
 * Builds parameter-value sync services. It supplies its own injected main-thread dispatcher, so
 * callers pass only the settings, the UI-thread values and the main-thread indicator instance. It
 * is exported as a single instance.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators
{
    [Export(InstanceKind.SingleInstance, typeof(ISynchronizeIndicatorParameterValuesUIThreadServiceFactory))]
    public class SynchronizeIndicatorParameterValuesUIThreadServiceFactory : ISynchronizeIndicatorParameterValuesUIThreadServiceFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public SynchronizeIndicatorParameterValuesUIThreadServiceFactory(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public ISynchronizeIndicatorParameterValuesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadParameterValues uiThreadParameterValues,
                                                                          IMainThreadIndicatorInstance mainThreadIndicatorInstance)
        {
            // The new service runs its first synchronization inside its constructor, before this
            // call returns.
            return new SynchronizeIndicatorParameterValuesUIThreadService(indicatorSettings, uiThreadParameterValues, mainThreadIndicatorInstance, _mainThreadDispatcher);
        }
    }
}
