/*
 * Caches exchanger-creation promises per ordered pair of asset objects, so repeated requests for
 * the same pair share one promise. Created exchangers that are disposable are collected and then
 * disposed whenever the cache is cleared. The cache is cleared before each ready-status change is
 * raised and on Dispose. When the wrapped factory becomes not ready, the cancellation token source
 * is cancelled and replaced, so later requests use a fresh token.
 */
using System.Collections.Generic;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers
{
    [Export(typeof(IExchangerAsyncManager))]
    public sealed class ExchangerAsyncManager : ReadyStatusWrapper, IExchangerAsyncManager
    {
        private readonly IDictionary<AssetExchangerKey, IPromise<CreateExchangerResult>> _cache = new Dictionary<AssetExchangerKey, IPromise<CreateExchangerResult>>();
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IExchangerAsyncFactory _exchangerAsyncFactory;
        private readonly IList<System.IDisposable> _disposables = new List<System.IDisposable>();
        private CancellationTokenSource _cancellationTokenSource;

        public ExchangerAsyncManager(IExchangerAsyncFactory exchangerAsyncFactory, ICancellationTokenSourceFactory cancellationTokenSourceFactory) : base(exchangerAsyncFactory)
        {
            _exchangerAsyncFactory = exchangerAsyncFactory;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();
            _exchangerAsyncFactory.IsReadyChanged += OnExchangerAsyncFactoryReady;
        }

        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to)
        {
            var key = new AssetExchangerKey(from, to);
            // Failed results are cached too, and they are returned again until the cache is
            // cleared.
            if (_cache.ContainsKey(key))
            {
                return _cache[key];
            }

            var promise = _exchangerAsyncFactory.CreateExchangerAsync(from, to, _cancellationTokenSource.Token)
                .OnSuccess(r =>
                {
                    // Disposable exchangers from this callback are kept so that ClearCache can
                    // dispose them.
                    if (r.AssetExchanger is System.IDisposable disposableExchanger)
                    {
                        _disposables.Add(disposableExchanger);
                    }
                });
            // The promise is cached before it completes, so a second request made while the first
            // is pending gets the same promise.
            _cache.Add(key, promise);
            return promise;
        }

        private void OnExchangerAsyncFactoryReady()
        {
            // This handler acts only when the factory has become not ready; a change to ready
            // returns here.
            if (_exchangerAsyncFactory.IsReady)
            {
                return;
            }

            CancelAndDisposeCancellationTokenSource();
            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            ClearCache();
        }

        private void ClearCache()
        {
            _cache.Clear();
            _disposables.DisposeAll();
            _disposables.Clear();
        }

        private void CancelAndDisposeCancellationTokenSource()
        {
            _cancellationTokenSource.CancelAndDispose();
        }

        public override void Dispose()
        {
            _exchangerAsyncFactory.IsReadyChanged -= OnExchangerAsyncFactoryReady;
            ClearCache();
            CancelAndDisposeCancellationTokenSource();
            base.Dispose();
        }
    }
}
