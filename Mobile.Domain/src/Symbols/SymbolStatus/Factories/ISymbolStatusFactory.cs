/*
 * Declares ISymbolStatusFactory with no members; any type may implement it.
 */
using System;

namespace Mobile.Domain.Symbols.SymbolStatus.Factories
{
    public interface ISymbolStatusFactory
    {
    }
}
