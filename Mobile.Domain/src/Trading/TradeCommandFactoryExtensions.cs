using Mobile.Domain.Trading.Parameters;

namespace Mobile.Domain.Trading
{
    public static class TradeCommandFactoryExtensions
    {
        /// <summary>
        /// A market range order is a market order whose parameter carries the base slippage price
        /// and the range; the factory's market order command sends both.
        /// </summary>
        public static IMarketOrderCommand CreateMarketRangeOrderCommand(this ITradeCommandFactory factory,
            MarketRangeOrderParameter parameter)
        {
            return factory.CreateMarketOrderCommand(parameter);
        }
    }
}
