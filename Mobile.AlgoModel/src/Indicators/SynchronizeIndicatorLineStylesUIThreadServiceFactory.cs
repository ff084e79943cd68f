/*
 * Creates line-style sync services from an indicator's settings and a line-style target. The
 * factory holds no state and is exported as a single instance. Each service it returns is already
 * subscribed and must be disposed by its owner.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.AlgoModel.Indicators
{
    [Export(InstanceKind.SingleInstance, typeof(ISynchronizeIndicatorLineStylesUIThreadServiceFactory))]
    public class SynchronizeIndicatorLineStylesUIThreadServiceFactory : ISynchronizeIndicatorLineStylesUIThreadServiceFactory
    {
        public ISynchronizeIndicatorLineStylesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadLineStyles uiThreadLineStyles)
        {
            return new SynchronizeIndicatorLineStylesUIThreadService(indicatorSettings, uiThreadLineStyles);
        }
    }
}
