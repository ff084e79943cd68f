/*
 * Holds a list of recent symbol names, starting empty.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    public class RecentSymbolsMemento
    {
        public List<string> Symbols { get; set; } = new List<string>();
    }
}
