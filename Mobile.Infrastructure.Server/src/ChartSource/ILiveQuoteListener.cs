/*
 * Receives live chart quotes for the symbol named by SymbolName.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface ILiveQuoteListener
    {
        string SymbolName { get; }

        void HandleLiveQuote(ChartQuote chartQuote);
    }
}
