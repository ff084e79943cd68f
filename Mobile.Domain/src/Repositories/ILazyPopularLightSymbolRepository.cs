using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// The popular symbols of the trader's market, loaded on first need.
    /// </summary>
    public interface ILazyPopularLightSymbolRepository : IReadyStatusProvider
    {
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }

        void LoadPopularSymbolsIfNeeded();
    }
}
