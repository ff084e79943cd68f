using System;

namespace Mobile.Domain.Trade.History
{
    public enum HistoryFilterSortingType
    {
        Ascending,
        Descending,
    }
}
