/*
 * Chooses which title collection a panel gets. When the chart size equals ChartSize.Empty it
 * returns an inert empty collection that subscribes to nothing. Otherwise it builds a live
 * collection that tracks indicator additions and removals, the titles option and the chart mode.
 * The flag decides whether that live collection may add the spot-prices title.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.SingleInstance, "Chart", typeof(IPanelTitleCollectionViewModelLongFactory))]
    public class PanelTitleCollectionViewModelLongFactory : IPanelTitleCollectionViewModelLongFactory
	{
		private readonly IIndicatorTitleViewModelFactory _indicatorTitleViewModelFactory;
        private readonly IFactory<IPanelContext, ISpotPricesTitleViewModel> _spotPricesTitleViewModelFactory;

        public PanelTitleCollectionViewModelLongFactory(
            IIndicatorTitleViewModelFactory indicatorTitleViewModelFactory,
            IFactory<IPanelContext, ISpotPricesTitleViewModel> spotPricesTitleViewModelFactory)
		{
            _indicatorTitleViewModelFactory = indicatorTitleViewModelFactory;
            _spotPricesTitleViewModelFactory = spotPricesTitleViewModelFactory;
		}

        public IPanelTitleCollectionViewModel Create(
            bool addSpotPricesTitle,
            IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository)
		{
			// The empty result never updates afterwards, so a panel created while the chart has no
			// size keeps no titles.
			if (panelContext.ChartContext.ChartSize == ChartSize.Empty)
				return new PanelTitleEmptyCollectionViewModel();

            return new PanelTitleLiveCollectionViewModel(
                addSpotPricesTitle,
                panelContext,
                uiThreadIndicatorInstanceRepository,
                _indicatorTitleViewModelFactory,
                _spotPricesTitleViewModelFactory);
		}
	}
}
