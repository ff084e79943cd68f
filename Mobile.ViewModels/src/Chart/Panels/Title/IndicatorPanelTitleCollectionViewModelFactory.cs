/*
 * Builds the title collection for an indicator panel by calling the shared long factory with the
 * spot-prices flag set to false. Indicator panels therefore list only indicator titles and never
 * get the spot-prices row that the main panel adds in crosshair mode.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[Export(InstanceKind.SingleInstance, "Chart", typeof(IIndicatorPanelTitleCollectionViewModelFactory))]
	public class IndicatorPanelTitleCollectionViewModelFactory :
		IIndicatorPanelTitleCollectionViewModelFactory
	{
		private readonly IPanelTitleCollectionViewModelLongFactory _panelTitleCollectionViewModelLongFactory;

		public IndicatorPanelTitleCollectionViewModelFactory(
			IPanelTitleCollectionViewModelLongFactory panelTitleCollectionViewModelLongFactory)
		{
			_panelTitleCollectionViewModelLongFactory = panelTitleCollectionViewModelLongFactory;
		}

		public IPanelTitleCollectionViewModel Create(
			IPanelContext panelContext,
			IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository) =>
				_panelTitleCollectionViewModelLongFactory.Create(
					false,
					panelContext,
					uiThreadIndicatorInstanceRepository);
	}
}
