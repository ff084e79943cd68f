using System;

namespace Mobile.Domain.SymbolDescription
{
    public interface ISymbolDescription
    {
    }
}
