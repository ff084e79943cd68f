using System;

namespace Mobile.Domain.Symbols
{
    public enum SymbolState
    {
        Unknown,
        Offline,
    }
}
