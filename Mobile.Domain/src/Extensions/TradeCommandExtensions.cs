/*
 * Converts between the detailed TradeCommand and the simple TradeSide in both directions.
 * ToTradeSide drops the order type. The one-argument ToTradeCommand gives only the market commands
 * Buy or Sell. The two-argument overload rebuilds a pending command from a side and a
 * PendingOrderType.
 */
namespace Mobile.Domain.Extensions
{
    using System;

    using Legacy;
    using Traders;

    using Trade;

    public static class TradeCommandExtensions
    {
        /// <summary>
        /// The five listed Buy variants map to Buy and the five Sell variants map to Sell; anything
        /// else throws an ArgumentException.
        /// </summary>
        public static TradeSide ToTradeSide(this TradeCommand tradeCommand)
        {
            switch (tradeCommand)
            {
                case TradeCommand.Buy:
                case TradeCommand.BuyLimit:
                case TradeCommand.BuyStop:
                case TradeCommand.BuyStopLimit:
                case TradeCommand.BuyMarketOnOpen:
                    return TradeSide.Buy;

                case TradeCommand.Sell:
                case TradeCommand.SellLimit:
                case TradeCommand.SellStop:
                case TradeCommand.SellStopLimit:
                case TradeCommand.SellMarketOnOpen:
                    return TradeSide.Sell;

                default:
                    throw new ArgumentException("Invalid trade command", nameof(tradeCommand) );
            }
        }

        /// <summary>
        /// Returns the plain market command, so BuyLimit passed through ToTradeSide and back here
        /// comes out as Buy; a round trip that starts from a side is exact.
        /// </summary>
        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand)
        {
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    return TradeCommand.Buy;

                case TradeSide.Sell:
                    return TradeCommand.Sell;

                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeCommand));
            }
        }

        /// <summary>
        /// Picks the inner switch by side, then by order type; for example, Sell with StopLimit
        /// gives SellStopLimit, which ToTradeSide turns back into Sell. No combination gives plain
        /// Buy or Sell.
        /// </summary>
        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand, PendingOrderType orderType)
        {
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.BuyLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.BuyStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.BuyStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.BuyMarketOnOpen;
                        // An unknown order type throws for either side and names the orderType
                        // parameter.
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }

                case TradeSide.Sell:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.SellLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.SellStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.SellStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.SellMarketOnOpen;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }
                  
                // An unknown side throws before the order type is looked at.
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeCommand));
            }
        }
    }
}
