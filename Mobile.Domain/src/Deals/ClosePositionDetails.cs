/*
 * Carries the figures of one position close: commissions per party, swap, gross profit, closed
 * size, entry price, conversion rates, equity bounds, stop-loss trigger method, open time and PnL
 * conversion fee. The constructor copies every argument unchanged into a get-only property. It
 * does no checks and derives no values. Through ILightClosePositionDetails, BaseDeal reads the
 * commissions, fee, size, entry price, gross profit and swap from it to compute a deal's net
 * profit.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading.Protection;
using System;

namespace Mobile.Domain.Deals
{
	public class ClosePositionDetails : ILightClosePositionDetails
	{
		public ClosePositionDetails(decimal commission, decimal swap, decimal grossProfit, Size closedSize, decimal entryPrice, decimal quoteToDepositConversionRate, decimal? pocketMarkup, decimal? pocketCommission, decimal followerCommission, decimal partnerCommission, decimal depositToPartnerDepositRate, decimal? equity, decimal? minEquity, decimal? maxEquity, OrderTriggerMethod? stopLossTriggerMethod, DateTime positionOpenTime, decimal pnlConversionFee)
		{
			MaxEquity = maxEquity;
			StopLossTriggerMethod = stopLossTriggerMethod;
			PositionOpenTime = positionOpenTime;
			PnlConversionFee = pnlConversionFee;
			MinEquity = minEquity;
			Equity = equity;
			PartnerCommission = partnerCommission;
			DepositToPartnerDepositRate = depositToPartnerDepositRate;
			FollowerCommission = followerCommission;
			QuoteToDepositConversionRate = quoteToDepositConversionRate;
			PocketMarkup = pocketMarkup;
			PocketCommission = pocketCommission;
			Commission = commission;
			Swap = swap;
			GrossProfit = grossProfit;
			EntryPrice = entryPrice;
			ClosedSize = closedSize;
		}

		/// <summary>
		/// Only the pocket figures, the three equity values and StopLossTriggerMethod are nullable,
		/// and a null argument is stored as null.
		/// </summary>
		public decimal? PocketMarkup { get; }
		public decimal? PocketCommission { get; }
		public decimal DepositToPartnerDepositRate { get; }
		public decimal? Equity { get; }
		public OrderTriggerMethod? StopLossTriggerMethod { get; }
		public decimal Commission { get; }
		public decimal FollowerCommission { get; }
		public decimal GrossProfit { get; }
		public decimal EntryPrice { get; }
		public decimal Swap { get; }
		public decimal QuoteToDepositConversionRate { get; }
		public decimal PartnerCommission { get; }
		public decimal? MinEquity { get; }
		public decimal? MaxEquity { get; }
		public DateTime PositionOpenTime { get; }
		public Size ClosedSize { get; }
		public decimal PnlConversionFee { get; }
	}
}
