/*
 * Builds a price-scrollable collection controller from three inputs: a panel context, the
 * UI-thread collection view model, and a grid area view that has a size.
 */
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartPriceScrollableCollectionControllerFactory
	{
		IChartPriceScrollableCollectionController Create(IPanelContext panelContext, IUIThreadChartPriceScrollableCollectionViewModel uiThreadChartPriceScrollableCollectionViewModel, IViewWithSize gridArea);
	}
}
