/*
 * Tells the mapper to persist Items as a string-keyed dictionary of RecentSymbolsMemento, using
 * the given getter and setter.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    public class RecentSymbolsPerBrokerMementoMap : ClassMap<RecentSymbolsPerBrokerMemento>
    {
        public RecentSymbolsPerBrokerMementoMap()
        {
            this.MapAsDictionary<Dictionary<string, RecentSymbolsMemento>>(nameof(RecentSymbolsPerBrokerMemento.Items),
                m => m.Items, (t, value) => t.Items = value);
        }
    }
}
