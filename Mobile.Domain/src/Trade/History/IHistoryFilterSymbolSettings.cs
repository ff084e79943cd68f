using System;

namespace Mobile.Domain.Trade.History
{
    /// <summary>
    /// How the deal history is filtered and sorted; the dates are used by the Custom period only.
    /// </summary>
    public interface IHistoryFilterSymbolSettings
    {
        HistoryFilterPeriod Period { get; }
        HistoryFilterSortByOptions SortBy { get; }
        HistoryFilterSortingType SortingType { get; }
        DateTime FromDateUtc { get; }
        DateTime ToDateUtc { get; }
    }
}
