using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    /// <summary>
    /// The symbols offered when no popular-markets list is known: the enabled symbols of the
    /// server's symbol list.
    /// </summary>
    public sealed class LazyPopularLightSymbolRepository : ReadyStatusWrapper, ILazyPopularLightSymbolRepository
    {
        private readonly ILightSymbolStorage _lightSymbolStorage;

        public LazyPopularLightSymbolRepository(ILightSymbolStorage lightSymbolStorage) : base(lightSymbolStorage)
        {
            _lightSymbolStorage = lightSymbolStorage;
        }

        public IRepositoryItems<ILightSymbol> EnabledSymbols => _lightSymbolStorage.EnabledSymbols;

        public void LoadPopularSymbolsIfNeeded() => _lightSymbolStorage.LoadSymbolsIfNeeded();
    }
}
