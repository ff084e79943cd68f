using Core.Mapper.Configuration;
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

    /// <summary>The stored history filter: the settings for all symbols and those per symbol name.</summary>
    public class HistoryFilterSettingsMementoMap : ClassMap<HistoryFilterSettingsMemento>
    {
        public HistoryFilterSettingsMementoMap()
        {
            MapAsReference(nameof(HistoryFilterSettingsMemento.AllSymbolsSettings), m => m.AllSymbolsSettings, (m, value) => m.AllSymbolsSettings = value);
            MapAsDictionary(nameof(HistoryFilterSettingsMemento.SymbolSettings), m => m.SymbolSettings, (m, value) => m.SymbolSettings = value);
        }
    }
}
