/*
 * Builds the title collection for the main price panel by calling the shared long factory with the
 * spot-prices flag set to true. In crosshair mode the collection then starts with a spot-prices
 * title ahead of the indicator titles.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[Export(InstanceKind.SingleInstance, "Chart", typeof(IMainPanelTitleCollectionViewModelFactory))]
    public class MainPanelTitleCollectionViewModelFactory : IMainPanelTitleCollectionViewModelFactory
    {
        private readonly IPanelTitleCollectionViewModelLongFactory _panelTitleCollectionViewModelLongFactory;

        public MainPanelTitleCollectionViewModelFactory(
            IPanelTitleCollectionViewModelLongFactory panelTitleCollectionViewModelLongFactory)
		{
            _panelTitleCollectionViewModelLongFactory = panelTitleCollectionViewModelLongFactory;
		}

		public IPanelTitleCollectionViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository) =>
			_panelTitleCollectionViewModelLongFactory.Create(
				true,
				panelContext,
				uiThreadIndicatorInstanceRepository);
	}
}
