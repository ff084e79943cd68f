/*
 * A price-scrollable chart item that carries a stop-loss and a take-profit protection view model.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartTradeViewModel : IChartPriceScrollableViewModel
	{
		IChartProtectionViewModel StopLoss { get; }
		IChartProtectionViewModel TakeProfit { get; }
	}
}
