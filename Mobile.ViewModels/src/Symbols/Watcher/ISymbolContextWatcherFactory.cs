/*
 * Creates one symbol context watcher for each given symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public interface ISymbolContextWatcherFactory
    {
        ISymbolContextWatcher Create(ISymbolContext symbolContext);
    }
}
