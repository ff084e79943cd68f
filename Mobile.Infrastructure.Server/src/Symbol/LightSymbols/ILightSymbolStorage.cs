using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    /// <summary>
    /// The server's symbol list, loaded once per server session on first demand; ready once it is in.
    /// </summary>
    public interface ILightSymbolStorage : IReadyStatusProvider
    {
        IRepositoryItems<ILightSymbol> Symbols { get; }
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }
        ILightSymbol GetSymbolById(long id);
        void LoadSymbolsIfNeeded();
    }
}
