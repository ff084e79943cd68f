/*
 * The failure kinds of symbol lookups; Other is the default passed to CreateFailed.
 */
using System;

namespace Mobile.Domain.Symbols.Promises
{
    public enum GetSymbolError
    {
        Other,
        InvalidSymbolId,
        GetSymbolTimeout,
    }
}
