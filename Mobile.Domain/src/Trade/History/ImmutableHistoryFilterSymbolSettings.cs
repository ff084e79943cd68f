/*
 * History filter settings fixed at construction: period, sort key, sort direction and a UTC date
 * span. The dates are stored for every period, but HasEqualPeriod and the range service read them
 * only for a custom period.
 */
using System;

namespace Mobile.Domain.Trade.History
{
    public class ImmutableHistoryFilterSymbolSettings : IHistoryFilterSymbolSettings
    {
        public ImmutableHistoryFilterSymbolSettings(HistoryFilterPeriod period, HistoryFilterSortByOptions sortBy,
            HistoryFilterSortingType sortingType, DateTime fromDateUtc, DateTime toDateUtc)
        {
            Period = period;
            SortBy = sortBy;
            SortingType = sortingType;
            FromDateUtc = fromDateUtc;
            ToDateUtc = toDateUtc;
        }

        public HistoryFilterPeriod Period { get; }
        public HistoryFilterSortByOptions SortBy { get; }
        public HistoryFilterSortingType SortingType { get; }
        public DateTime FromDateUtc { get; }
        public DateTime ToDateUtc { get; }
    }
}
