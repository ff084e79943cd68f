/*
 * Mutable implementation of ICIdPosition. Every property has a public setter, so it can be filled
 * field by field, while readers that hold it through the interface see it read-only.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Copy.Positions
{
    /// <summary>
    /// An open position of a copy account as the copy server lists it.
    /// </summary>
    public sealed class CIdPosition : ICIdPosition
    {
        public long PositionId { get; set; }
        public ICIdSymbolInfo Symbol { get; set; }
        public TradeSide TradeSide { get; set; }
        public decimal Volume { get; set; }
        public decimal EntryPrice { get; set; }
        /// <summary>
        /// Nullable like the interface, so a position can hold no profit figure.
        /// </summary>
        public decimal? Profit { get; set; }
        public decimal? NetProfit { get; set; }
        public decimal Swap { get; set; }
        public decimal Commission { get; set; }
        public decimal MirroringCommission { get; set; }
        public decimal IntroducingBrokerCommission { get; set; }
        public string DepositCurrency { get; set; }
        public int DepositCurrencyDigits { get; set; }
        public DateTime OpenTime { get; set; }
        public DateTime LastUpdateTime { get; set; }
    }
}
