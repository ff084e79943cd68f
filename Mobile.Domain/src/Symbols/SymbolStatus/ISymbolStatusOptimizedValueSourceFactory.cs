/*
 * Declares ISymbolStatusOptimizedValueSourceFactory with no members; any type may implement it.
 */
using System;

namespace Mobile.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatusOptimizedValueSourceFactory
    {
    }
}
