/*
 * Tries to compute the value range of one indicator in a panel and returns null when it cannot.
 */
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IIndicatorPanelMinMaxProvider
    {
        MinMax? TryToCalculate(IPanelViewModel panelViewModel, IUIThreadIndicatorInstance indicatorInstance);
    }
}
