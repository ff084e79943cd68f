/*
 * Read-only view of one copy position: identity, symbol, side, size, price, profit, fees, deposit
 * currency and timestamps.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Copy.Positions
{
    public interface ICIdPosition
    {
        long PositionId { get; }

        ICIdSymbolInfo Symbol { get; }

        TradeSide TradeSide { get; }

        decimal Volume { get; }

        decimal EntryPrice { get; }

        /// <summary>Unrealized gross profit; null while unknown.</summary>
        decimal? Profit { get; }

        /// <summary>
        /// Nullable like Profit.
        /// </summary>
        decimal? NetProfit { get; }

        decimal Swap { get; }

        decimal Commission { get; }

        decimal MirroringCommission { get; }

        decimal IntroducingBrokerCommission { get; }

        string DepositCurrency { get; }

        /// <summary>
        /// Digit count for the deposit currency, given next to its name.
        /// </summary>
        int DepositCurrencyDigits { get; }

        DateTime OpenTime { get; }

        DateTime LastUpdateTime { get; }
    }
}
