// Stand-in server (stubs/Server/Trading): what a trader account holds beyond its balance (saved with it in
// users.json): open positions, pending orders, the deal history, balance changes and bonus changes. Prices are in
// the server's quote form (× 100000), volumes and money in cents.
using System.Collections.Generic;

namespace Server
{
    public sealed partial class TraderAccount
    {
        public List<TradePosition> Positions { get; set; } = new List<TradePosition>();
        public List<TradeOrder> Orders { get; set; } = new List<TradeOrder>();
        public List<TradeDeal> Deals { get; set; } = new List<TradeDeal>();
        public List<BalanceChange> BalanceChanges { get; set; } = new List<BalanceChange>();
        public List<BonusChange> BonusChanges { get; set; } = new List<BonusChange>();
    }

    public sealed class TradePosition
    {
        public long Id { get; set; }
        public long SymbolId { get; set; }
        public bool IsBuy { get; set; }
        public long Volume { get; set; }
        public long Price { get; set; }
        public long OpenMs { get; set; }
        public long UpdateMs { get; set; }
        public long? StopLoss { get; set; }
        public long? TakeProfit { get; set; }
        public bool TrailingStopLoss { get; set; }
        /// <summary>How far a trailing stop loss follows the price.</summary>
        public long TrailingDistance { get; set; }
        public bool GuaranteedStopLoss { get; set; }
        /// <summary>ProtoOrderTriggerMethod of the stop loss, as the order or amendment sent it.</summary>
        public int? StopLossTriggerMethod { get; set; }
        public long Commission { get; set; }
        public long Swap { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string Channel { get; set; }
    }

    public sealed class TradeOrder
    {
        public long Id { get; set; }
        public long SymbolId { get; set; }
        /// <summary>ProtoOrderType: Limit, Stop or StopLimit while pending.</summary>
        public int Type { get; set; }
        public bool IsBuy { get; set; }
        public long Volume { get; set; }
        public long? LimitPrice { get; set; }
        public long? StopPrice { get; set; }
        public int? SlippageInPoints { get; set; }
        public long? ExpirationMs { get; set; }
        public long OpenMs { get; set; }
        public long UpdateMs { get; set; }
        public long? PositionId { get; set; }
        public long? StopLoss { get; set; }
        public long? TakeProfit { get; set; }
        public long? RelativeStopLoss { get; set; }
        public long? RelativeTakeProfit { get; set; }
        public bool TrailingStopLoss { get; set; }
        public bool GuaranteedStopLoss { get; set; }
        /// <summary>ProtoOrderTriggerMethod of a stop or stop-limit order's entry and of its stop loss, as sent.</summary>
        public int? StopTriggerMethod { get; set; }
        public int? StopLossTriggerMethod { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string Channel { get; set; }
    }

    public sealed class TradeDeal
    {
        public long Id { get; set; }
        public long OrderId { get; set; }
        public long PositionId { get; set; }
        public long SymbolId { get; set; }
        public bool IsBuy { get; set; }
        public long Volume { get; set; }
        public long ExecutionMs { get; set; }
        public long ExecutionPrice { get; set; }
        public long Commission { get; set; }
        public double BaseToUsdConversionRate { get; set; } = 1;
        public double MarginRate { get; set; }
        /// <summary>Set on a deal that closed (part of) a position.</summary>
        public bool IsClosing { get; set; }
        public long EntryPrice { get; set; }
        public long GrossProfit { get; set; }
        public long ClosedVolume { get; set; }
        public long BalanceAfter { get; set; }
        public long PositionOpenMs { get; set; }
        public double QuoteToDepositConversionRate { get; set; } = 1;
        public string Label { get; set; }
        public string Comment { get; set; }
        public string Channel { get; set; }
    }

    public sealed class BalanceChange
    {
        public long Id { get; set; }
        public long Delta { get; set; }
        public long BalanceAfter { get; set; }
        public long TimeMs { get; set; }
        public string Note { get; set; }
    }

    public sealed class BonusChange
    {
        public long Id { get; set; }
        public long Delta { get; set; }
        public long TimeMs { get; set; }
        public string Note { get; set; }
    }
}
