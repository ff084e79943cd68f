/*
 * Holds one RecentSymbolsMemento per string key, starting with an empty dictionary.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    public class RecentSymbolsPerBrokerMemento
    {
        public Dictionary<string, RecentSymbolsMemento> Items { get; set; } = new Dictionary<string, RecentSymbolsMemento>();
    }
}
