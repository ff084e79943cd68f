/*
 * Declares a callback given a symbol and flags telling which quotes changed.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface IQuotesChangedListener
    {
        void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags);
    }
}
