/*
 * Builds a panel title collection from the panel context and the indicator instance repository.
 * Unlike the short factory, it also takes a flag that decides whether a spot prices title is
 * added.
 */
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleCollectionViewModelLongFactory
    {
        IPanelTitleCollectionViewModel Create(
            bool addSpotPricesTitle,
            IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository);
    }
}
