/*
 * Maps a pending order's type and side to the single enum value that combines both.
 */
using System;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public static class PendingOrderTypeWithTradeSideExtensions
	{
		public static PendingOrderTypeWithTradeSide ExtractPendingOrderTypeWithTradeSide(this IOrder order)
		{
			// Any side other than Buy counts as sell here.
			var isBuy = order.TradeSide == TradeSide.Buy;
			switch (order.OrderType)
			{
				case OrderType.Stop:
					return isBuy ? PendingOrderTypeWithTradeSide.BuyStop : PendingOrderTypeWithTradeSide.SellStop;
				case OrderType.Limit:
					return isBuy ? PendingOrderTypeWithTradeSide.BuyLimit : PendingOrderTypeWithTradeSide.SellLimit;
				case OrderType.StopLimit:
					return isBuy ? PendingOrderTypeWithTradeSide.BuyStopLimit : PendingOrderTypeWithTradeSide.SellStopLimit;
				default:
					// Any order type other than Stop, Limit and StopLimit throws, reporting the
					// type as the value out of range.
					throw new ArgumentOutOfRangeException(nameof(order), order.OrderType, null);
			}
		}
	}
}
