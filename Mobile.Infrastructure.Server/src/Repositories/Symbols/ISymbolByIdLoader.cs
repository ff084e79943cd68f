/*
 * A symbol loader keyed by long ids that adds nothing to ISymbolLoader.
 */
using Mobile.Infrastructure.Server.Symbol;

namespace Mobile.Infrastructure.Server.Repositories.Symbols
{
    public interface ISymbolByIdLoader : ISymbolLoader<long>
    {
    }
}
