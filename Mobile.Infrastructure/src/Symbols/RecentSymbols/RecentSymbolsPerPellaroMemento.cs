#nullable enable

using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    /// <summary>
    /// Holds one RecentSymbolsPerBrokerMemento per Pellaro. All behaviour comes from
    /// PerPellaroMementoBase.
    /// </summary>
    public class RecentSymbolsPerPellaroMemento : PerPellaroMementoBase<RecentSymbolsPerBrokerMemento>
    {
    }
}
