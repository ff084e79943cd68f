/*
 * Resolves which part of a price-scrollable view model a pixel coordinate falls on, and returns it
 * as a PriceScrollableViewModelTap value.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartPriceScrollableViewModelTapService
	{
		PriceScrollableViewModelTap GetTap(PixelCoordinates pixelCoordinates, IChartPriceScrollableViewModel chartPriceScrollableViewModel);
	}
}
