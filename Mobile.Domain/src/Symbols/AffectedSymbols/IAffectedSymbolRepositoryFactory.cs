/*
 * An interface that declares no members for factory implementers to satisfy.
 */
using System;

namespace Mobile.Domain.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolRepositoryFactory
    {
    }
}
