using Mobile.Domain.Persistence;
using System;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class HistoryFilterSymbolSettingsMemento : IRootMemento, IStorableMemento
    {
        public HistoryFilterPeriod Period { get; set; }

        public HistoryFilterSortByOptions SortBy { get; set; }

        public HistoryFilterSortingType SortingType { get; set; }

        public DateTime FromDateUtc { get; set; }

        public DateTime ToDateUtc { get; set; }
    }
}
