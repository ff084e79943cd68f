/*
 * Symbol repository watcher that also exposes a symbol context and an ItemNotFound event. Its
 * owner disposes it. The Context property is typed as the generic symbol context.
 */
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public interface ISymbolContextWatcher : IRepositoryContextWatcher<ISymbol>, IDisposable
    {
        IContext<ISymbol> Context { get; }
        event Action ItemNotFound;
    }
}
