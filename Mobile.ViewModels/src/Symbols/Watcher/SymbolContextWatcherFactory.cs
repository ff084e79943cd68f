/*
 * Creates symbol context watchers for a given symbol context. Each watcher receives the repository
 * and the cancellation token factory injected into this factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.TestInstrumentation;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Symbols.Watcher
{
    [Export(typeof(ISymbolContextWatcherFactory))]
    public class SymbolContextWatcherFactory : ISymbolContextWatcherFactory
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISymbolRepository _symbolRepository;

        public SymbolContextWatcherFactory(ISymbolRepository symbolRepository, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolRepository = symbolRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public ISymbolContextWatcher Create(ISymbolContext symbolContext)
        {
            // Each watcher subscribes to the repository's Ready event in its constructor and stays
            // subscribed until it is disposed.
            return new SymbolContextWatcher(symbolContext, _symbolRepository, _privateCancellationTokenFactory);
        }
    }
}
