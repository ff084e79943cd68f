/*
 * Takes batches of updated symbol pairs and exposes an event listing the symbols whose critical
 * properties changed.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols
{
    public interface ISymbolRepositoryEventSource
    {
        void HandleSymbolsUpdated(List<SymbolPair> pairs);

        event Action<List<CriticalSymbolPropertiesUpdateState>> CriticalSymbolPropertiesAreChanged;

    }
}
