/*
 * Declares a store of symbol strings: Add one entry, read or replace the whole collection, and
 * observe SymbolsUpdated.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols.RecentSymbols
{
    public interface IRecentSymbolsPersistenceService
    {
        event Action SymbolsUpdated;
        void Add(String symbol);
        IReadOnlyCollection<String> Symbols { get; set; }
    }
}
