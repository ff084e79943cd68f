using System;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Which quotes of a symbol changed; several can be set at once.
    /// </summary>
    [Flags]
    public enum QuoteType
    {
        None = 0,
        Bid = 1,
        Ask = 2,
        Offer = Ask,
        High = 4,
        Low = 8
    }
}
