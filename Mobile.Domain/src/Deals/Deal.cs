/*
 * Models a full trading deal on top of BaseDeal. The constructor derives sizes from either the
 * stake or the volumes, and wraps the price in a Quote and the commission in Commissions. The
 * computed properties read the close details, which only closing deals carry. UpdateDepthSnapshot
 * is the only change after construction, and it is announced through DepthSnapshotReceived.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Deals
{
	/// <summary>
	/// Full deal: the values of <see cref="BaseDeal"/> plus sizes, volumes, prices and the closing details. A deal
	/// with close details closes (part of) a position opened on the other side.
	/// </summary>
	public class Deal : BaseDeal, IDeal
	{
		public Deal(long id, long? priceSnapshotId, long positionId, long orderId, ISymbol symbol, DealStatus dealStatus,
			TradeSide tradeSide, DealType dealType, DateTime executionTime, DateTime createTime,
			IProfitCalculationService profitCalculationService, ILightClosePositionDetails closePositionDetails,
			decimal? balance, bool? isMirroringCommissionInner, decimal baseToUsdConversionRate, decimal requestedVolume,
			decimal filledVolume, decimal? stake, decimal? executionPrice, decimal commission, decimal? marginRate,
			decimal? spotRate, string label, string comment, string channel,
			IReadOnlyCollection<AdditionalChannel> additionalChannels = null)
			: base(id, priceSnapshotId, positionId, orderId, symbol, dealStatus, tradeSide, dealType, executionTime,
				createTime, profitCalculationService, closePositionDetails, balance, isMirroringCommissionInner,
				baseToUsdConversionRate)
		{
			ClosePositionDetails = closePositionDetails;
			IsMirroringCommissionInner = isMirroringCommissionInner;
			// A null symbol gives a lot size of 0, which then feeds the volume-based sizes below.
			LotSize = symbol?.LotSize ?? 0m;
			RequestedVolume = requestedVolume;
			FilledVolume = filledVolume;
			Stake = stake;
			// A stake takes precedence over volume: with a stake, the requested and filled sizes
			// both come from that stake. Without one, each size is built from its own volume and
			// the lot size.
			RequestedSize = stake != null ? Size.FromStake(stake.Value) : Size.FromVolume(requestedVolume, LotSize);
			FilledSize = stake != null ? Size.FromStake(stake.Value) : Size.FromVolume(filledVolume, LotSize);
			// Stays null when no price is given; otherwise the price is paired with the symbol's
			// digits info, which is null when the symbol is null.
			ExecutionPrice = executionPrice == null ? (Quote?) null : new Quote(symbol?.DigitsInfo, executionPrice.Value);
			// Only the first commission value comes from the argument; the other two are passed as
			// zero.
			UnrealizedCommission = new Commissions(commission, 0, 0, isMirroringCommissionInner);
			MarginRate = marginRate;
			SpotRate = spotRate;
			Label = label;
			Comment = comment;
			Channel = channel;
			// Null becomes an empty collection, so readers can enumerate without a null check.
			AdditionalChannels = additionalChannels ?? Array.Empty<AdditionalChannel>();
		}

		public event Action DepthSnapshotReceived;

		public ILightClosePositionDetails ClosePositionDetails { get; }
		public bool? IsMirroringCommissionInner { get; }
		public decimal LotSize { get; }
		public decimal RequestedVolume { get; }
		public decimal FilledVolume { get; }
		public decimal? Stake { get; }
		public Size RequestedSize { get; }
		public Size FilledSize { get; }
		public Quote? ExecutionPrice { get; }
		public Commissions UnrealizedCommission { get; }
		public decimal? MarginRate { get; }
		public decimal? SpotRate { get; }
		public string Label { get; }
		public string Comment { get; }
		public string Channel { get; }
		public IReadOnlyCollection<AdditionalChannel> AdditionalChannels { get; }
		public IDepthSnapshot DepthSnapshot { get; private set; }

		/// <summary>The size the position had on its opening side; the filled size for an opening deal.</summary>
		public Size OpeningSize => ClosedSize ?? FilledSize;
		/// <summary>
		/// Zero when the base ClosedSize is null, as it is for an opening deal.
		/// </summary>
		public decimal ClosedVolume => ClosedSize?.Volume ?? 0m;
		/// <summary>
		/// Filled volume times BaseToUsdConversionRate; for example, 100000 at a rate of 1.1 gives
		/// 110000.
		/// </summary>
		public decimal FilledUsdVolume => FilledVolume * BaseToUsdConversionRate;
		public decimal ClosedUsdVolume => ClosedVolume * BaseToUsdConversionRate;
		public DateTime? PositionOpenTime => ClosePositionDetails?.PositionOpenTime;
		/// <summary>
		/// Zero when the deal has no close details.
		/// </summary>
		public decimal QuoteToDepositConversionRate => ClosePositionDetails?.QuoteToDepositConversionRate ?? 0m;
		public decimal? MinEquity => ClosePositionDetails?.MinEquity;
		public decimal? MaxEquity => ClosePositionDetails?.MaxEquity;
		/// <summary>
		/// A closing deal reports the inverse of its own side here, so a closing Sell gives Buy as
		/// OpeningTradeSide and Sell as ClosingTradeSide.
		/// </summary>
		public TradeSide OpeningTradeSide => ClosePositionDetails != null ? TradeSide.Invert() : TradeSide;
		public TradeSide? ClosingTradeSide => ClosePositionDetails != null ? TradeSide : (TradeSide?) null;

		/// <summary>
		/// Replaces the snapshot before raising DepthSnapshotReceived, so handlers read the new
		/// value; nothing is raised when there are no subscribers.
		/// </summary>
		public void UpdateDepthSnapshot(IDepthSnapshot depthSnapshot)
		{
			DepthSnapshot = depthSnapshot;
			DepthSnapshotReceived?.Invoke();
		}
	}
}
