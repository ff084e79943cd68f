/*
 * Mapper configuration that reads and writes the memento's Symbols list under the property's own
 * name.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    public class RecentSymbolsMementoMap : ClassMap<RecentSymbolsMemento>
    {
        public RecentSymbolsMementoMap()
        {
            Map(nameof(RecentSymbolsMemento.Symbols), m => m.Symbols, (t, value) => t.Symbols = value);
        }
    }
}
