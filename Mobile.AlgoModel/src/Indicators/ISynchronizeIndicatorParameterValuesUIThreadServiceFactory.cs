/*
 * Creates a parameter-value synchronizing service from UI-thread settings, UI-thread parameter
 * values and the matching main-thread indicator instance.
 */
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.AlgoModel.Indicators
{
    public interface ISynchronizeIndicatorParameterValuesUIThreadServiceFactory
    {
        ISynchronizeIndicatorParameterValuesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadParameterValues uiThreadParameterValues,
            IMainThreadIndicatorInstance mainThreadIndicatorInstance);
    }
}
