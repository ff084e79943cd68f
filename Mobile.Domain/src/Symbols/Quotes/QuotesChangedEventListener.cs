using System;

namespace Mobile.Domain.Symbols.Quotes
{
    /// <summary>
    /// Adapts a delegate to IQuotesChangedListener so a method can be registered on an IEvent.
    /// </summary>
    public class QuotesChangedEventListener : IQuotesChangedListener
    {
        private readonly Action<ISymbol, IQuoteChangedFlags> _action;

        public QuotesChangedEventListener(Action<ISymbol, IQuoteChangedFlags> action)
        {
            _action = action;
        }

        public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            _action.Invoke(symbol, quoteChangedFlags);
        }
    }
}
