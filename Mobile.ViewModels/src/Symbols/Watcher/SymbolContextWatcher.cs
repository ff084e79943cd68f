/*
 * Reloads the symbol held in a symbol context from the symbol repository each time the repository
 * raises Ready. The lookup uses the current symbol id from the context. On success the context
 * value is replaced with the repository's model; otherwise ItemNotFound is raised. Dispose unhooks
 * from the repository and cancels the watcher's token, which is passed to every lookup.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public sealed class SymbolContextWatcher : MemoryTrackingObject, ISymbolContextWatcher
    {
        public SymbolContextWatcher(ISymbolContext symbolContext, ISymbolRepository symbolRepository, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            Context = symbolContext;

            _symbolRepository = symbolRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            _symbolRepository.Ready += OnSymbolRepositoryReady;
        }

        #region IRepositoryContextWatcher<ISymbol> Members
        public IContext<ISymbol> Context { get; }

        public event Action ItemNotFound;

        private async void OnSymbolRepositoryReady()
        {
            // The lookup runs with the watcher's own token, the same token that Dispose cancels.
            await TryUpdateContextValueAsync(_privateCancellationToken.PublicToken).HandleCancellation();
        }

        private async Task TryUpdateContextValueAsync(IPublicCancellationToken cancellationToken)
        {
            // Each Ready notification starts a new lookup, and the id is read from the context
            // value at that moment.
            var repositoryResult = await _symbolRepository.GetSymbolModelById(Context.Value.Id, cancellationToken);

            if (!repositoryResult.Succeed)
            {
                ItemNotFound.Raise();
                return;
            }

            // The context is assigned only on a successful result, and the new value comes from
            // the repository rather than the old context object.
            Context.Value = repositoryResult.SymbolModel.NotNull();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            _symbolRepository.Ready -= OnSymbolRepositoryReady;
            _privateCancellationToken.Cancel();
        }
        #endregion

        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolRepository _symbolRepository;
    }
}
