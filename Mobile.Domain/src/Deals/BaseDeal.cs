/*
 * Holds the read-only data of one deal and, when close-position details are supplied, derives its
 * profit figures from them. The constructor copies identifiers, times, side, type and status
 * first. If close details exist, it builds Commissions from the three commission amounts and the
 * mirroring flag, copies fee, size, entry price, gross profit and swap, and asks the profit
 * calculation service for net profit. Otherwise commissions are zero and the other profit fields
 * keep their defaults. PositionImpact is computed last because it reads DealStatus.
 */
using System;
using System.Diagnostics;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Deals
{
	[DebuggerDisplay("DID{Id}")]
	public abstract class BaseDeal
	{
		protected BaseDeal(long id, long? priceSnapshotId, long positionId, long orderId, ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide, DealType dealType, DateTime executionTime, DateTime createTime,
			IProfitCalculationService profitCalculationService, ILightClosePositionDetails closePositionDetails, decimal? balance, bool? isMirroringCommissionInner, decimal baseToUsdConversionRate)
		{
			Id = id;
			CreateTime = createTime;
			ExecutionTimeUtc = executionTime;
			DealType = dealType;
			TradeSide = tradeSide;
			DealStatus = dealStatus;
			Symbol = symbol;
			OrderId = orderId;
			PositionId = positionId;
			DepthSnapshotId = priceSnapshotId;
			Balance = balance;
			BaseToUsdConversionRate = baseToUsdConversionRate;

			if (closePositionDetails != null)
			{
				Commissions = new Commissions(closePositionDetails.Commission, closePositionDetails.PartnerCommission, closePositionDetails.FollowerCommission, isMirroringCommissionInner);
				PnlConversionFee = closePositionDetails.PnlConversionFee;
				ClosedSize = closePositionDetails.ClosedSize;
				EntryPrice = closePositionDetails.EntryPrice;
				GrossProfit = closePositionDetails.GrossProfit;
				Swap = closePositionDetails.Swap;
				// This reads the properties set just above, so it must stay after all four of them
				// are assigned.
				NetProfit = profitCalculationService.CalculateNetProfit(GrossProfit, Swap, Commissions, PnlConversionFee);
			}
			else
			{
				// Commissions is never null, so callers can read it on opening deals too; here
				// NetProfit, GrossProfit, Swap and the fee stay 0, and EntryPrice stays null.
				Commissions = new Commissions(0, 0, 0, default(bool?));
			}

			// This must run after DealStatus is assigned, because CalculatePositionImpact switches
			// on it.
			PositionImpact = CalculatePositionImpact(closePositionDetails);
		}

		public decimal PnlConversionFee { get; }
		public long? DepthSnapshotId { get; }
		public decimal GrossProfit { get; }
		public Commissions Commissions { get; }
		public decimal Swap { get; }
		public long PositionId { get; }
		public long OrderId { get; }
		public Sizes.Size ClosedSize { get; }
		public decimal NetProfit { get; }
		public ISymbol Symbol { get; }
		public DealStatus DealStatus { get; }
		public TradeSide TradeSide { get; }
		public DealType DealType { get; }
		public PositionImpact? PositionImpact { get; }
		public DateTime ExecutionTimeUtc { get; }
		public DateTime CreateTime { get; }
		public long Id { get; }
		public decimal? EntryPrice { get; }
		public decimal? Balance { get; }
		public decimal BaseToUsdConversionRate { get; }

		/// <summary>
		/// Only Filled and PartiallyFilled deals get an impact: Open when no close details were
		/// given, Close when they were. For example, a Filled deal built with details gives Close.
		/// Any other status gives null.
		/// </summary>
		private PositionImpact? CalculatePositionImpact(ILightClosePositionDetails closePositionDetails)
		{
			switch (DealStatus)
			{
				case DealStatus.Filled:
				case DealStatus.PartiallyFilled:
					return closePositionDetails == null ? Deals.PositionImpact.Open : Deals.PositionImpact.Close;
				default:
					return null;
			}
		}
	}
}
