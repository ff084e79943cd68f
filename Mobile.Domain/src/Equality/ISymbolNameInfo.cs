/*
 * A read-only symbol name that implementing types expose.
 */
using System;

namespace Mobile.Domain.Equality
{
    public interface ISymbolNameInfo
    {
        string SymbolName { get; }
    }
}
