/*
 * Presents the shared light symbol storage under the repository interface. Every member forwards
 * to the storage, so repositories built on one storage share its lists, its id lookup and its
 * single load. Nothing here starts a load until LoadSymbolsIfNeeded is called.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Symbol.LightSymbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// The server's symbol list, shared through <see cref="ILightSymbolStorage"/>; ready with it.
    /// </summary>
    public sealed class LazyLightSymbolRepository : ReadyStatusWrapper, ILazyLightSymbolRepository
    {
        private readonly ILightSymbolStorage _lightSymbolStorage;

        public LazyLightSymbolRepository(ILightSymbolStorage lightSymbolStorage) : base(lightSymbolStorage)
        {
            _lightSymbolStorage = lightSymbolStorage;
        }

        public IRepositoryItems<ILightSymbol> Symbols => _lightSymbolStorage.Symbols;

        public IRepositoryItems<ILightSymbol> EnabledSymbols => _lightSymbolStorage.EnabledSymbols;

        public ILightSymbol GetSymbolById(long id) => _lightSymbolStorage.GetSymbolById(id);

        public void LoadSymbolsIfNeeded() => _lightSymbolStorage.LoadSymbolsIfNeeded();
    }
}
