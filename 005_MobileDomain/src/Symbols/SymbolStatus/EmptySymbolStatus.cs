using System;

namespace Mobile.Domain.Symbols.SymbolStatus
{
    public class EmptySymbolStatus
    {
    }
}
