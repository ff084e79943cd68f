/*
 * Context behind a DeferExchanger: it creates the exchanger states, most of them bound to this
 * context, and its On methods turn incoming calls into the events the DeferExchanger listens to.
 * It watches the system ready monitor from construction until Dispose and raises Disconnected when
 * the system stops being ready. It also holds one related-symbols promise, which completes on the
 * first success or failure report and ignores later reports. The exchanger async manager, asset
 * repository and spot quote subscription manager are only handed on to the states it creates.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Exchangers.States;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Symbols.Exchangers
{
    public class AutoSubscribingDeferExchangerContext : MemoryTrackingObject, IDeferExchangerContext, IDeferExchangerContextFacade, IDisposable, IIsReadyChangedListener
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IExchangerAsyncManager _exchangerAsyncManager;
        private readonly Promise<GetRelatedSymbolsPromiseResult> _getRelatedSymbolsPromise;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        /// <summary>
        /// Set by whichever of OnRelatedSymbolsReceived or OnFailedToReceiveRelatedSymbols runs
        /// first; afterwards both return early, so the promise is completed exactly once.
        /// </summary>
        private bool _isPromiseCompleted;

        public AutoSubscribingDeferExchangerContext(IAsset fromAsset, IAsset toAsset, IExchangerAsyncManager exchangerAsyncManager, ISystemReadyMonitor systemReadyMonitor, IAssetRepository assetRepository, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            FromAsset = fromAsset;
            ToAsset = toAsset;
            _exchangerAsyncManager = exchangerAsyncManager;
            _systemReadyMonitor = systemReadyMonitor;
            _assetRepository = assetRepository;
            _getRelatedSymbolsPromise = new Promise<GetRelatedSymbolsPromiseResult>();
            _systemReadyMonitor.IsReadyChangedEvent.AddListener(this);
            this._spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
        }

        public IAsset FromAsset { get; }

        public IAsset ToAsset { get; }

        public event Action Changed;

        public void OnChanged()
        {
            Changed.Raise();
        }

        public void OnRelatedSymbolsReceived(IEnumerable<ISymbol> symbols)
        {
            if (_isPromiseCompleted)
            {
                return;
            }
            _isPromiseCompleted = true;
            _getRelatedSymbolsPromise.RaiseCompleted(GetRelatedSymbolsPromiseResult.CreateSuccess(symbols));
        }

        public void OnFailedToReceiveRelatedSymbols()
        {
            if (_isPromiseCompleted)
            {
                return;
            }
            _isPromiseCompleted = true;
            _getRelatedSymbolsPromise.RaiseCompleted(GetRelatedSymbolsPromiseResult.CreateFailure());
        }

        public IDeferExchangerState CreateInitialized(IAssetExchanger assetExchanger)
        {
            // The initialized state is the only state created here that receives the spot quote
            // subscription manager.
            return new AutoSubscribingInitializedState(assetExchanger, this, _spotQuoteSubscriptionManager);
        }

        public IDeferExchangerState CreateDisconnected()
        {
            return new DisconnectedExchangerState(this);
        }

        public IDeferExchangerState CreateFailed()
        {
            return new FailedExchangerState(this);
        }

        public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbolsAsync()
        {
            // The same promise instance goes to every caller, so all of them share the single
            // result.
            return _getRelatedSymbolsPromise;
        }

        public event Action ReadyToRequestExchanger;
        public IDeferExchangerState CreateRequesting(IPromise<CreateExchangerResult> createExchangerPromise)
        {
            return new RequestingExchangerState(createExchangerPromise, this);
        }

        public IDeferExchangerState CreateObsoleteAssetsState()
        {
            return new ObsoleteAssetsExchangerState(this);
        }

        public event Action<IAssetExchanger> ExchangerReceived;

        public void OnExchangerReceived(IAssetExchanger assetExchanger)
        {
            ExchangerReceived?.Raise(assetExchanger);
        }

        public event Action FailedToReceiveExchanger;

        public void OnFailedToReceiveExchanger()
        {
            FailedToReceiveExchanger?.Raise();
        }

        public event Action Disconnected;

        /// <summary>
        /// Forwarded as ReadyToRequestExchanger, which a DeferExchanger answers by asking its
        /// current state to request an exchanger.
        /// </summary>
        public void OnExchangerAsyncManagerReady()
        {
            ReadyToRequestExchanger?.Raise();
        }

        public IDeferExchangerState CreateDisposed()
        {
            return new DisposedExchangerState();
        }

        public IDeferExchangerState CreateInitialState()
        {
            // Each new DeferExchanger starts in a pending state that holds the exchanger async
            // manager and the asset repository.
            return new PendingExchangerState(this, _exchangerAsyncManager, _assetRepository);
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            // Only a change to not-ready raises Disconnected; becoming ready raises nothing here.
            if (!_systemReadyMonitor.IsReady)
            {
                Disconnected?.Raise();
            }
        }

        public void Dispose()
        {
            // Only the ready-monitor subscription is released; the related-symbols promise is left
            // as it is.
            _systemReadyMonitor.IsReadyChangedEvent.RemoveListener(this);
        }
    }
}
