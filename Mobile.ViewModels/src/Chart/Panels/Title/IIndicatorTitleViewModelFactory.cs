/*
 * Builds the title view model for one UI-thread indicator instance in a given panel context.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorTitleViewModelFactory
    {
        IIndicatorTitleViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstance uiThreadIndicatorInstance);
    }
}
