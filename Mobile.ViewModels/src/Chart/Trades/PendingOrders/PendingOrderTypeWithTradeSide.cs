/*
 * Values 0–2 are buy orders and 3–5 are sell orders; each side runs Stop, Limit, StopLimit.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public enum PendingOrderTypeWithTradeSide
	{
		BuyStop = 0,
		BuyLimit = 1,
		BuyStopLimit = 2,
		SellStop = 3,
		SellLimit = 4,
		SellStopLimit = 5,
	}
}
