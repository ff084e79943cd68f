/*
 * Holds history filter settings per symbol and for all symbols together, and lets callers apply
 * new ones. Sorting and period changes each raise their own event, either with the symbol name or
 * for all symbols. It also gives the settings for requests and says whether the current ones are
 * defaults.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Trade.History
{
    public interface IHistoryFilterSettingsStorage
    {
        event Action<string> SortingChangedForSymbol;
        event Action SortingChangedForAll;
        event Action<string> PeriodChangedForSymbol;
        event Action PeriodChangedForAll;
        IHistoryFilterSymbolSettings GetCurrentSettingsForSymbol(string symbolName);
        void ApplySettings(IHistoryFilterSymbolSettings settings, string symbolName);
        void ApplyAllSymbolsSettings(IHistoryFilterSymbolSettings settings);
        IEnumerable<IHistoryFilterSymbolSettings> GetSettingsForRequest();
        bool GetIsSettingsDefaultForSymbol(string symbolName);
        IHistoryFilterSymbolSettings CurrentAllSymbolsSettings { get; }
        bool IsAllSymbolsSettingsDefault { get; }
    }
}
