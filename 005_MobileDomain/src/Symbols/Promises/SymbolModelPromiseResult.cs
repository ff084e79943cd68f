using System;

namespace Mobile.Domain.Symbols.Promises
{
    public class SymbolModelPromiseResult
    {
    }
}
