using System;

namespace Mobile.Domain.Trade.History
{
    public enum HistoryFilterPeriod
    {
        Custom,
        ForTheLastMonth,
        Today,
    }
}
