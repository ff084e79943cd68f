using System.Collections.Generic;
using Mobile.Domain.Persistence;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// Stored history filter: the settings for all symbols (until first set, the filter's default state: the last
    /// month, by close and open time, ascending) and those set per symbol.
    /// </summary>
    public class HistoryFilterSettingsMemento : IRootMemento, IStorableMemento
    {
        public HistoryFilterSymbolSettingsMemento AllSymbolsSettings { get; set; } = new HistoryFilterSymbolSettingsMemento
        {
            Period = HistoryFilterPeriod.ForTheLastMonth,
            SortBy = HistoryFilterSortByOptions.CloseAndOpenTime,
            SortingType = HistoryFilterSortingType.Ascending
        };

        public Dictionary<string, HistoryFilterSymbolSettingsMemento> SymbolSettings { get; set; } = new Dictionary<string, HistoryFilterSymbolSettingsMemento>();
    }
}
