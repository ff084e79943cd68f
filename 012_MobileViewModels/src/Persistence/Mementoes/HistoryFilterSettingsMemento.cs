using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// Stored history filter: the settings for all symbols and those set per symbol.
    /// </summary>
    public class HistoryFilterSettingsMemento : IRootMemento, IStorableMemento
    {
        public HistoryFilterSymbolSettingsMemento AllSymbolsSettings { get; set; } = new HistoryFilterSymbolSettingsMemento();

        public Dictionary<string, HistoryFilterSymbolSettingsMemento> SymbolSettings { get; set; } = new Dictionary<string, HistoryFilterSymbolSettingsMemento>();
    }
}
