/*
 * Extends BaseDeal with the offsets that make up a closing deal and with their execution price. It
 * derives PositionOpenTime from the earliest offset. The base constructor runs first, then Offsets
 * is stored, and only then is the earliest offset chosen.
 */
using System;
using System.Linq;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Deals
{
	public class ClosingLightDeal : BaseDeal, IClosingLightDeal
	{
		/// <summary>
		/// Set once, in the constructor, and read by PositionOpenTime.
		/// </summary>
		private IClosingDealOffset _firstOffset;

		public ClosingLightDeal(long id, long? priceSnapshotId, long positionId, long orderId, ISymbol symbol,
			DealStatus dealStatus, TradeSide tradeSide, DealType dealType, DateTime executionTime, DateTime createTime,
			IProfitCalculationService profitCalculationService, ILightClosePositionDetails closePositionDetails, decimal? balance,
			bool? isMirroringCommissionInner, IClosingDealOffset[] dealOffsets, decimal? executionPrice, decimal baseToUsdConversionRate)
			: base(id, priceSnapshotId, positionId, orderId, symbol, dealStatus, tradeSide, dealType, executionTime, createTime,
			profitCalculationService, closePositionDetails, balance, isMirroringCommissionInner, baseToUsdConversionRate)
		{
			Offsets = dealOffsets;
			ExecutionPrice = executionPrice;
			// This must follow the Offsets assignment, because CalculateFirstOffset reads that
			// array.
			CalculateFirstOffset();
		}

		public DateTime PositionOpenTime => _firstOffset.ExecutionTime;

		public IClosingDealOffset[] Offsets { get; }
		public decimal? ExecutionPrice { get; }

		private void CalculateFirstOffset()
		{
			// A single offset skips the sort. Otherwise the one with the smallest ExecutionTime
			// wins, and OrderBy keeps input order among equal times. An empty array makes First
			// throw InvalidOperationException, so construction fails.
			_firstOffset = Offsets.Length == 1 ? Offsets[0] : Offsets.OrderBy(offset => offset.ExecutionTime).First();
		}
	}
}
