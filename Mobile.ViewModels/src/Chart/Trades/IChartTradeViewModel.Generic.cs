/*
 * Adds a typed entry price and a typed trade to a chart trade view model; TEntryPrice is
 * covariant.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartTradeViewModel<out TEntryPrice, TTrade> : IChartTradeViewModel
	where TEntryPrice : ITradeEntryPriceViewModel
	{
		TEntryPrice EntryPrice { get; }
		TTrade Trade { get; }
	}
}
