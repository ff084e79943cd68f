/*
 * Gives a string-keyed ISymbolLoader its own type without adding members.
 */
namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolByAutochartistAliasLoader : ISymbolLoader<string>
    {
    }
}
