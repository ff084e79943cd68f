/*
 * Creates history filters: a regular one and one for the total.
 */
using Mobile.Domain.Trade.History;
namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public interface IHistoryFilterFactory
	{
		IHistoryFilter Create();
		IHistoryFilter CreateForTotal();
	}
}
