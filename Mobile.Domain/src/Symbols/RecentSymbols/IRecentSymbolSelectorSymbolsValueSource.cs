/*
 * Declares a value source of a read-only symbol collection with its own Dispose, so a holder can
 * release it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.ValueSources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Symbols.RecentSymbols
{
    public interface IRecentSymbolSelectorSymbolsValueSource : IValueSource<IReadOnlyCollection<ISymbol>>
    {
        void Dispose();
    }
}
