/*
 * A disposable ready-status provider that holds symbol aliases in Items. LoadSymbolAliasesIfNeeded
 * is the call that triggers their loading.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Aliases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Symbols.Aliases
{
    public interface ILazySymbolAliasesRepository : IReadyStatusProvider, IDisposable
    {
        IEnumerable<SymbolAlias> Items { get; }

        void LoadSymbolAliasesIfNeeded();
    }
}
