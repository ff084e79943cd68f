/*
 * Declares a class implementing ISymbolQuotesUpdater whose body adds no members.
 */
namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    public class SymbolQuotesUpdater : ISymbolQuotesUpdater
    {
    }
}
