/*
 * Builds the main panel's title collection view model from its panel context and the panel's
 * UI-thread indicator instances.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IMainPanelTitleCollectionViewModelFactory
    {
        IPanelTitleCollectionViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository);
    }
}
