/*
 * Contract for a single trader position, used by repositories, margin monitors and modification
 * actions. It combines the deep-link fields with the values the server owns and the values that
 * follow the market. In the Position implementation, Updated follows a server update and
 * Recalculated follows a market recalculation. ProfitChanged fires only when a profit actually
 * moved.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Deals;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Trading;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// An open (or just closed) position of the trader: its symbol, side, size, prices, protection and profit.
    /// </summary>
    public interface IPosition : Mobile.Domain.Instrumentation.IDomainObjectWithId, IPositionForDeepLink
    {
        event Action ProfitChanged;
        event Action SpotPriceChanged;
        event Action<IPosition> Updated;
        event Action<IPosition> Recalculated;
        List<AdditionalChannel> AdditionalChannel { get; }
        long Id { get; }
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        decimal UsedMargin { get; }
        decimal Volume { get; }
        /// <summary>
        /// In Position this is null when the size is of kind Volume.
        /// </summary>
        decimal? Stake { get; }
        Size Size { get; }
        decimal EntryPrice { get; }
        /// <summary>
        /// In Position this stays null until the first recalculation, as do Pips and the profits.
        /// </summary>
        decimal? EstimatedClosePrice { get; }
        decimal Swap { get; }
        Commissions Commissions { get; }
        int SymbolPipPosition { get; }
        bool IsInvestment { get; }
        decimal PnlConversionFeeRate { get; }
        /// <summary>
        /// Position returns itself here, so profits are read from the same object.
        /// </summary>
        IPositionProfits Profits { get; }
        DateTime UtcLastUpdateTime { get; }
        decimal Quantity { get; }
        string Channel { get; }
        string Label { get; }
        string Comment { get; }
        DateTime OpenTime { get; }
        DateTime? CloseTime { get; }
        PositionStatus Status { get; }
        decimal? TakeProfit { get; }
        decimal? StopLoss { get; }
        ProfitSign NetProfitSign { get; }
        decimal? Pips { get; }
        IDeferExchanger DeferExchanger { get; }
        ISymbol Symbol { get; }
        bool IsStopLossTrailing { get; }
        OrderTriggerMethod? StopLossTriggerMethod { get; }
        bool IsGuaranteedStopLoss { get; }
    }
}
