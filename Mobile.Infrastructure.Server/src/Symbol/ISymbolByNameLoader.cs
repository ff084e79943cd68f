/*
 * Gives a string-keyed ISymbolLoader for names its own type without adding members.
 */
namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolByNameLoader : ISymbolLoader<string>
    {
    }
}
