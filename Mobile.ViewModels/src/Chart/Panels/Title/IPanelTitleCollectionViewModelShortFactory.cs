/*
 * Builds a panel title collection from only the panel context and the indicator instance
 * repository, with no spot prices flag.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleCollectionViewModelShortFactory
    {
        IPanelTitleCollectionViewModel Create(
            IPanelContext panelContext, IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository);
    }
}
