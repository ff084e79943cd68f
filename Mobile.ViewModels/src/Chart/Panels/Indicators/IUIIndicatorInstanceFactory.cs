/*
 * Creates a UI-thread indicator instance from its settings and the panel context it is placed in.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IUIIndicatorInstanceFactory
    {
        IUIThreadIndicatorInstance Create(IUIThreadIndicatorSettings settings, IPanelContext panelContext);
    }
}
