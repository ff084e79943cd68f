/*
 * Declares the ISymbolQuotesUpdater interface, which has no members.
 */
namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    public interface ISymbolQuotesUpdater
    {
    }
}
