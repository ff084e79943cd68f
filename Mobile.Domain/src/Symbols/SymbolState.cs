using System;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Whether a symbol can be traded now: Offline when it is disabled, its market is closed or it has no quotes.
    /// </summary>
    public enum SymbolState
    {
        Unknown,
        Offline,
        Online,
    }
}
