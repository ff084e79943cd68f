/*
 * Anything that exposes one net profit amount as a decimal.
 */
namespace Mobile.Domain.Trade.TradeStatistics
{
    public interface INetProfitItem
    {
        decimal NetProfit { get; }
    }
}
