/*
 * Creates a line-style synchronizing service from a UI-thread indicator's settings and its
 * UI-thread line styles.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.AlgoModel.Indicators
{
    public interface ISynchronizeIndicatorLineStylesUIThreadServiceFactory
    {
        ISynchronizeIndicatorLineStylesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadLineStyles uiThreadLineStyles);
    }
}
