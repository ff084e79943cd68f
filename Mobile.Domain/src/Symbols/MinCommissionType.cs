/*
 * The options for how ISymbol.MinCommissionType qualifies the minimum commission value.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public enum MinCommissionType
    {
        Money,
        QuoteCurrency,
        CurrencyOfDeal,
        Currency,
        QuoteAsset,
    }
}
