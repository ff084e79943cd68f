using System;

namespace Mobile.Domain.Trade.TradeStatistics
{
    public interface INetProfitItem
    {
    }
}
