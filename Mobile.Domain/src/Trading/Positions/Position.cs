/*
 * Holds a position's identity, the values the server owns, and the values derived from the current
 * market, and notifies listeners when either group changes. Id, Symbol, TradeSide and OpenTime are
 * fixed at construction. Server fields are replaced together by Update. Market fields start null
 * and are replaced together by Recalculate. Computed properties read through Symbol and Size, so
 * they follow the latest Size after an Update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Mobile.Domain.Deals;
using Mobile.Domain.Equality;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// A position as the server sent it. Server values change through <see cref="Update"/> (raises Updated);
    /// market-dependent values (close price, profits, pips) through <see cref="Recalculate"/> (raises Recalculated,
    /// and ProfitChanged when a profit changed).
    /// </summary>
    [DebuggerDisplay("PID{Id} {SymbolName} {TradeSide} {Size}")]
    public class Position : IPosition, IPositionProfits, IPositionForCalculation, ISymbolNameInfo, ITradeSideInfo,
        IHasUtcLastUpdateTime, IPositionForDeepLink
    {
        public Position(long id, ISymbol symbol, TradeSide tradeSide, Size size, decimal entryPrice, PositionStatus status,
            decimal swap, Commissions commissions, decimal usedMargin, DateTime openTime, DateTime? closeTime,
            decimal? stopLoss, decimal? takeProfit, bool isStopLossTrailing, bool isGuaranteedStopLoss,
            OrderTriggerMethod? stopLossTriggerMethod, string label, string comment, string channel,
            DateTime utcLastUpdateTime, IDeferExchanger deferExchanger, bool isInvestment = false,
            List<AdditionalChannel> additionalChannel = null)
        {
            Id = id;
            Symbol = symbol;
            TradeSide = tradeSide;
            Size = size;
            EntryPrice = entryPrice;
            Status = status;
            Swap = swap;
            Commissions = commissions;
            UsedMargin = usedMargin;
            OpenTime = openTime;
            CloseTime = closeTime;
            StopLoss = stopLoss;
            TakeProfit = takeProfit;
            IsStopLossTrailing = isStopLossTrailing;
            IsGuaranteedStopLoss = isGuaranteedStopLoss;
            StopLossTriggerMethod = stopLossTriggerMethod;
            Label = label;
            Comment = comment;
            Channel = channel;
            UtcLastUpdateTime = utcLastUpdateTime;
            DeferExchanger = deferExchanger;
            IsInvestment = isInvestment;
            // A null list becomes an empty one, so AdditionalChannel is never null after
            // construction.
            AdditionalChannel = additionalChannel ?? new List<AdditionalChannel>();
        }

        public event Action ProfitChanged;

        public event Action SpotPriceChanged;
        public event Action<IPosition> Updated;
        public event Action<IPosition> Recalculated;

        public long Id { get; }
        public ISymbol Symbol { get; }
        public string SymbolName => Symbol?.Name;
        /// <summary>
        /// Falls back to 0 when the symbol or its digits info is missing; PnlConversionFeeRate
        /// likewise falls back to 0 without a symbol.
        /// </summary>
        public int SymbolPipPosition => Symbol?.DigitsInfo?.PipPosition ?? 0;
        public decimal PnlConversionFeeRate => Symbol?.PnlConversionFeeRate ?? 0m;
        public TradeSide TradeSide { get; }
        public DateTime OpenTime { get; }
        public bool IsInvestment { get; }
        public List<AdditionalChannel> AdditionalChannel { get; }
        public IDeferExchanger DeferExchanger { get; }

        public Size Size { get; private set; }
        public decimal Volume => Size.Volume;
        /// <summary>
        /// Volume-kind sizes report no stake, so callers get null instead of a Size.Stake value.
        /// </summary>
        public decimal? Stake => Size.Kind == DomainSizeKind.Volume ? (decimal?) null : Size.Stake;
        public decimal Quantity => Size.Quantity;
        public decimal EntryPrice { get; private set; }
        public PositionStatus Status { get; private set; }
        public decimal Swap { get; private set; }
        public Commissions Commissions { get; private set; }
        public decimal UsedMargin { get; private set; }
        public DateTime? CloseTime { get; private set; }
        public decimal? StopLoss { get; private set; }
        public decimal? TakeProfit { get; private set; }
        public bool IsStopLossTrailing { get; private set; }
        public bool IsGuaranteedStopLoss { get; private set; }
        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }
        public string Label { get; private set; }
        public string Comment { get; private set; }
        public string Channel { get; private set; }
        public DateTime UtcLastUpdateTime { get; private set; }

        /// <summary>
        /// These four values stay null until the first Recalculate call.
        /// </summary>
        public decimal? EstimatedClosePrice { get; private set; }
        public decimal? GrossProfit { get; private set; }
        public decimal? NetProfit { get; private set; }
        public decimal? Pips { get; private set; }
        /// <summary>
        /// Returns this instance, so profit reads go through the same object and reflect the latest
        /// Recalculate.
        /// </summary>
        public IPositionProfits Profits => this;

        public ProfitSign NetProfitSign
        {
            get
            {
                // A null net profit gives Unknown; otherwise 12.5 gives Positive, -3 gives
                // Negative and exactly 0 gives Neutral.
                if (NetProfit == null)
                    return ProfitSign.Unknown;
                return NetProfit > 0 ? ProfitSign.Positive : NetProfit < 0 ? ProfitSign.Negative : ProfitSign.Neutral;
            }
        }

        /// <summary>
        /// Takes the server values of a newer copy of this position (same id) and raises Updated.
        /// </summary>
        public void Update(IPosition source)
        {
            // Id, Symbol, TradeSide, OpenTime, IsInvestment, AdditionalChannel and DeferExchanger
            // are not copied, and the source id is not checked. Market-derived values keep their
            // old values until the next Recalculate.
            Size = source.Size;
            EntryPrice = source.EntryPrice;
            Status = source.Status;
            Swap = source.Swap;
            Commissions = source.Commissions;
            UsedMargin = source.UsedMargin;
            CloseTime = source.CloseTime;
            StopLoss = source.StopLoss;
            TakeProfit = source.TakeProfit;
            IsStopLossTrailing = source.IsStopLossTrailing;
            IsGuaranteedStopLoss = source.IsGuaranteedStopLoss;
            StopLossTriggerMethod = source.StopLossTriggerMethod;
            Label = source.Label;
            Comment = source.Comment;
            Channel = source.Channel;
            UtcLastUpdateTime = source.UtcLastUpdateTime;

            // Raised only after every field is assigned, so handlers see the complete new state.
            Updated?.Invoke(this);
        }

        /// <summary>
        /// Sets the values that follow the market and raises Recalculated; ProfitChanged only when a profit moved.
        /// </summary>
        public void Recalculate(decimal? estimatedClosePrice, decimal? grossProfit, decimal? netProfit, decimal? pips)
        {
            // Compared before the fields are overwritten. Lifted nullable comparison treats null
            // against a number as a change and null against null as equal.
            var profitChanged = GrossProfit != grossProfit || NetProfit != netProfit;

            EstimatedClosePrice = estimatedClosePrice;
            GrossProfit = grossProfit;
            NetProfit = netProfit;
            Pips = pips;

            // Recalculated and SpotPriceChanged fire on every call; ProfitChanged fires only on a
            // profit change. Going from gross 10 / net 8 to gross 10 / net 8 with a new close
            // price raises the first two but not ProfitChanged.
            Recalculated?.Invoke(this);
            SpotPriceChanged?.Invoke();
            if (profitChanged)
                ProfitChanged?.Invoke();
        }
    }
}
