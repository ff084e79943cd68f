/*
 * Represents one market depth refresh of a symbol as a promise. It subscribes to the symbol's
 * market depth, then waits until both the ask and the bid depth models have raised
 * MarketDepthUpdated, which completes it with Success. A timeout or any readiness change of the
 * repository or the subscription manager completes it with Failure. Either dependency not being
 * ready at construction fails it too. Cleanup detaches every handler, disposes the timer and ends
 * the subscription.
 */
using System;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Timers.PowerConsuming;
using JetBrains.Annotations;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.InstancePerDependency, As = typeof(IRefreshSymbolMarketDepthPromise))]
    public class RefreshSymbolMarketDepthPromise : Promise<PromiseResult>, IRefreshSymbolMarketDepthPromise
    {
        private readonly IMarketDepthModel _askMarketDepthModel;
        private readonly IMarketDepthModel _bidMarketDepthModel;
        private readonly IMarketDepthRepository _marketDepthRepository;
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
        private readonly ISubscription _subscription;
        private readonly IPowerConsumingMainThreadTimer _timeoutTimer;
        /// <summary>
        /// Each flag is set by its side's first update and never reset, so the two updates may
        /// arrive in either order.
        /// </summary>
        private bool _askMarketDepthUpdated;

        private bool _bidMarketDepthUpdated;

        [Obsolete("Use async await instead")]
        public RefreshSymbolMarketDepthPromise(ISymbol symbolModel, IMarketDepthRepository marketDepthRepository,
            IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,
            IRefreshMarketDepthTimeoutProvider refreshMarketDepthTimeoutProvider)
        {
            _marketDepthRepository = marketDepthRepository;
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
            // On this early failure nothing below runs, leaving the models, subscription and timer
            // null; Cleanup's null checks cover that case.
            if (!_marketDepthSubscriptionManager.IsReady || !_marketDepthRepository.IsReady)
            {
                RaiseFailed();
                return;
            }

            _subscription = _marketDepthSubscriptionManager.Subscribe(symbolModel.Id);
            _askMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Ask);
            _bidMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Bid);

            _timeoutTimer = powerConsumingMainThreadTimerFactory.Create();
            _timeoutTimer.Interval = refreshMarketDepthTimeoutProvider.Timeout;
            // The timeout is measured from here. E.g. if only the ask side has updated when it
            // fires, the result is Failure.
            _timeoutTimer.Start();
            _timeoutTimer.Tick += OnTimeoutTimerTick;

            _marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
            _marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
            _askMarketDepthModel.MarketDepthUpdated += OnAskMarketDepthUpdated;
            _bidMarketDepthModel.MarketDepthUpdated += OnBidMarketDepthUpdated;
        }
        
        private void OnTimeoutTimerTick()
        {
            RaiseFailed();
        }

        private void OnBidMarketDepthUpdated()
        {
            _bidMarketDepthUpdated = true;
            CheckIfCompleted();
        }

        private void OnAskMarketDepthUpdated()
        {
            _askMarketDepthUpdated = true;
            CheckIfCompleted();
        }

        private void CheckIfCompleted()
        {
            if (_askMarketDepthUpdated && _bidMarketDepthUpdated)
            {
                RaiseCompleted(PromiseResult.Success);
            }
        }

        /// <summary>
        /// Readiness changes in either direction fail the refresh.
        /// </summary>
        private void OnMarketDepthSubscriptionManagerIsReadyChanged()
        {
            RaiseFailed();
        }

        private void OnMarketDepthRepositoryIsReadyChanged()
        {
            RaiseFailed();
        }

        private void RaiseFailed()
        {
            RaiseCompleted(PromiseResult.Failure);
        }

        protected override void Cleanup()
        {
            // Releases what the constructor acquired: readiness and update handlers first, then
            // the timer, then the market depth subscription.
            _marketDepthRepository.IsReadyChanged -= OnMarketDepthRepositoryIsReadyChanged;
            _marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;

            if (_askMarketDepthModel != null)
            {
                _askMarketDepthModel.MarketDepthUpdated -= OnAskMarketDepthUpdated;
            }

            if (_bidMarketDepthModel != null)
            {
                _bidMarketDepthModel.MarketDepthUpdated -= OnBidMarketDepthUpdated;
            }

            if (_timeoutTimer != null)
            {
                _timeoutTimer.Tick -= OnTimeoutTimerTick;
                _timeoutTimer.Dispose();
            }

            _subscription?.Unsubscribe();

            base.Cleanup();
        }
    }
}
