using Core.Container;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    /// <summary>
    /// Maps RecentSymbolsPerPellaroMemento. All of the mapping comes from PerPellaroMementoBaseMap.
    /// </summary>
    public class RecentSymbolsPerPellaroMementoMap : PerPellaroMementoBaseMap<RecentSymbolsPerPellaroMemento, RecentSymbolsPerBrokerMemento>
    {
    }
}
