/*
 * A state machine for an exchanger whose converter arrives asynchronously. Each transition method
 * returns the next state, built through IDeferExchangerContext, or returns this when the event
 * changes nothing. Activate and Deactivate attach and detach every event handler a state holds. A
 * state that is dropped without being deactivated therefore keeps calling into the context.
 */
using System.Linq;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Exchangers.States
{
    /// <summary>
    /// Base of the states in which there is no exchanger to convert with.
    /// </summary>
    public abstract class NotExchangingStateBase : IDeferExchangerState
    {
        protected NotExchangingStateBase(IDeferExchangerContext context)
        {
            Context = context;
        }

        protected IDeferExchangerContext Context { get; }

        /// <summary>
        /// None of these states converts: CanExchange is false, ExchangeRate is null, and Exchange
        /// throws, so callers must check CanExchange first.
        /// </summary>
        public bool CanExchange => false;

        public virtual bool IsFaulted => false;

        public decimal? ExchangeRate => null;

        public decimal Exchange(decimal value)
        {
            // Context is read with null checks because DisposedExchangerState passes a null
            // context to this base.
            throw new DeferExchangerException(GetType().Name + " cannot exchange " + Context?.FromAsset?.Name + " to " + Context?.ToAsset?.Name);
        }

        public virtual void Activate()
        {
        }

        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// By default a request changes nothing; the pending, disconnected and failed states
        /// override this.
        /// </summary>
        public virtual IDeferExchangerState RequestExchanger() => this;

        /// <summary>
        /// The remaining defaults build the matching state through the context for a received
        /// exchanger, a failure, a disconnect or disposal. Subclasses that must ignore one of these
        /// override it to return this.
        /// </summary>
        public virtual IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger) => Context.CreateInitialized(assetExchanger);

        public virtual IDeferExchangerState Fail() => Context.CreateFailed();

        public virtual IDeferExchangerState Disconnect() => Context.CreateDisconnected();

        public virtual IDeferExchangerState HandleDispose() => Context.CreateDisposed();
    }

    /// <summary>
    /// Waits until exchangers can be created; assets the server no longer knows end in the obsolete state.
    /// </summary>
    public sealed class PendingExchangerState : NotExchangingStateBase
    {
        private readonly IExchangerAsyncManager _exchangerAsyncManager;
        private readonly IAssetRepository _assetRepository;

        public PendingExchangerState(IDeferExchangerContext context, IExchangerAsyncManager exchangerAsyncManager, IAssetRepository assetRepository)
            : base(context)
        {
            _exchangerAsyncManager = exchangerAsyncManager;
            _assetRepository = assetRepository;
        }

        /// <summary>
        /// Readiness is watched only while this state is active. Deactivate removes the same
        /// handler, so a replaced pending state stops calling the context.
        /// </summary>
        public override void Activate()
        {
            _exchangerAsyncManager.IsReadyChanged += OnExchangerAsyncManagerIsReadyChanged;
        }

        public override void Deactivate()
        {
            _exchangerAsyncManager.IsReadyChanged -= OnExchangerAsyncManagerIsReadyChanged;
        }

        /// <summary>
        /// The checks run in order. If either the manager or the repository is not ready, the state
        /// stays as it is. If either asset is missing, the obsolete-assets state follows. Only then
        /// is creation started and its promise passed on. For example, a ready manager with an
        /// unready repository returns this and makes no request.
        /// </summary>
        public override IDeferExchangerState RequestExchanger()
        {
            if (!_exchangerAsyncManager.IsReady || !_assetRepository.IsReady)
                return this;

            if (!_assetRepository.Contains(Context.FromAsset) || !_assetRepository.Contains(Context.ToAsset))
                return Context.CreateObsoleteAssetsState();

            return Context.CreateRequesting(_exchangerAsyncManager.CreateExchangerAsync(Context.FromAsset, Context.ToAsset));
        }

        /// <summary>
        /// A disconnect while pending stays pending, whereas the base would move to disconnected.
        /// </summary>
        public override IDeferExchangerState Disconnect() => this;

        private void OnExchangerAsyncManagerIsReadyChanged()
        {
            // Only becoming ready is passed on; becoming not ready is ignored.
            if (_exchangerAsyncManager.IsReady)
                Context.OnExchangerAsyncManagerReady();
        }
    }

    /// <summary>
    /// An exchanger has been asked for; its result moves the exchanger on.
    /// </summary>
    public sealed class RequestingExchangerState : NotExchangingStateBase
    {
        private readonly IPromise<CreateExchangerResult> _createExchangerPromise;
        /// <summary>
        /// Lets OnCompleted drop a result that arrives after this state was deactivated.
        /// </summary>
        private bool _isActive;

        public RequestingExchangerState(IPromise<CreateExchangerResult> createExchangerPromise, IDeferExchangerContext context)
            : base(context)
        {
            _createExchangerPromise = createExchangerPromise;
        }

        public override void Activate()
        {
            _isActive = true;
            _createExchangerPromise.Completed += OnCompleted;
        }

        public override void Deactivate()
        {
            _isActive = false;
            _createExchangerPromise.Completed -= OnCompleted;
        }

        private void OnCompleted(CreateExchangerResult result)
        {
            if (!_isActive)
                return;

            // Success needs a non-null result, flagged as succeeded, that carries an exchanger.
            // Anything else reports failure.
            if (result != null && result.Succeed && result.AssetExchanger != null)
                Context.OnExchangerReceived(result.AssetExchanger);
            else
                Context.OnFailedToReceiveExchanger();
        }
    }

    /// <summary>
    /// Converts with the received exchanger and keeps quotes of its symbols coming.
    /// </summary>
    public sealed class AutoSubscribingInitializedState : IDeferExchangerState, ICanExchangeChangedListener, IExchangeRateChangedListener
    {
        private readonly IAssetExchanger _assetExchanger;
        private readonly IDeferExchangerContext _context;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        /// <summary>
        /// Held only while active: created in Activate and released in Deactivate.
        /// </summary>
        private ISubscription _subscription;

        public AutoSubscribingInitializedState(IAssetExchanger assetExchanger, IDeferExchangerContext context, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            _assetExchanger = assetExchanger;
            _context = context;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
        }

        public bool CanExchange => _assetExchanger.CanExchange;

        public bool IsFaulted => false;

        /// <summary>
        /// The rate is the value of one unit; with ReverseAssetExchanger at ask 1.25 it is 1 / 1.25
        /// = 0.8.
        /// </summary>
        public decimal? ExchangeRate => CanExchange ? _assetExchanger.Exchange(1m) : (decimal?)null;

        public decimal Exchange(decimal value) => _assetExchanger.Exchange(value);

        public void Activate()
        {
            // The symbols are read once into an array, so the same set is subscribed to and then
            // reported to the context.
            var symbols = _assetExchanger.RelatedSymbols.ToArray();
            _subscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbols);
            // Both listener callbacks only call OnChanged, so rate changes and availability
            // changes look the same upstream.
            _assetExchanger.CanExchangeChangedEvent.AddListener(this);
            _assetExchanger.ExchangeRateChangedEvent.AddListener(this);
            _context.OnRelatedSymbolsReceived(symbols);
        }

        public void Deactivate()
        {
            _assetExchanger.CanExchangeChangedEvent.RemoveListener(this);
            _assetExchanger.ExchangeRateChangedEvent.RemoveListener(this);
            // Tolerates a missing subscription, and clearing the field keeps a second Deactivate
            // from unsubscribing twice.
            _subscription?.Unsubscribe();
            _subscription = null;
        }

        public void OnCanExchangeChanged()
        {
            _context.OnChanged();
        }

        public void OnExchangeRateChanged(IAssetExchanger exchanger)
        {
            _context.OnChanged();
        }

        /// <summary>
        /// An exchanger is already held, so requests and failures leave this state unchanged.
        /// </summary>
        public IDeferExchangerState RequestExchanger() => this;

        /// <summary>
        /// The same instance keeps this state and its subscriptions; any other instance leads to a
        /// new initialized state.
        /// </summary>
        public IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger) =>
            ReferenceEquals(assetExchanger, _assetExchanger) ? this : _context.CreateInitialized(assetExchanger);

        public IDeferExchangerState Fail() => this;

        public IDeferExchangerState Disconnect() => _context.CreateDisconnected();

        public IDeferExchangerState HandleDispose() => _context.CreateDisposed();
    }

    /// <summary>
    /// The connection was lost; the next request starts over.
    /// </summary>
    public sealed class DisconnectedExchangerState : NotExchangingStateBase
    {
        public DisconnectedExchangerState(IDeferExchangerContext context) : base(context)
        {
        }

        /// <summary>
        /// Starts over from the context's initial state and immediately asks it for an exchanger,
        /// so one call can move more than one step.
        /// </summary>
        public override IDeferExchangerState RequestExchanger() => Context.CreateInitialState().RequestExchanger();

        public override IDeferExchangerState Disconnect() => this;
    }

    /// <summary>
    /// No exchanger could be created; the next request tries again.
    /// </summary>
    public sealed class FailedExchangerState : NotExchangingStateBase
    {
        public FailedExchangerState(IDeferExchangerContext context) : base(context)
        {
        }

        public override bool IsFaulted => true;

        public override void Activate()
        {
            // Activation tells the context that related symbols will not come; the obsolete-assets
            // state does the same.
            Context.OnFailedToReceiveRelatedSymbols();
        }

        public override IDeferExchangerState RequestExchanger() => Context.CreateInitialState().RequestExchanger();

        public override IDeferExchangerState Fail() => this;
    }

    /// <summary>
    /// One of the assets is no longer known to the server, so there is nothing to convert with.
    /// </summary>
    public sealed class ObsoleteAssetsExchangerState : NotExchangingStateBase
    {
        public ObsoleteAssetsExchangerState(IDeferExchangerContext context) : base(context)
        {
        }

        public override bool IsFaulted => true;

        public override void Activate()
        {
            Context.OnFailedToReceiveRelatedSymbols();
        }

        /// <summary>
        /// Ignores exchangers, failures and disconnects, and its inherited request returns this, so
        /// only disposal leads out of it.
        /// </summary>
        public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger) => this;

        public override IDeferExchangerState Fail() => this;

        public override IDeferExchangerState Disconnect() => this;
    }

    /// <summary>
    /// The exchanger was disposed; nothing moves it any more.
    /// </summary>
    public sealed class DisposedExchangerState : NotExchangingStateBase
    {
        /// <summary>
        /// Has no context, so every transition returns this, including the inherited request.
        /// HandleDispose is overridden because the base would use the null context.
        /// </summary>
        public DisposedExchangerState() : base(null)
        {
        }

        public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger) => this;

        public override IDeferExchangerState Fail() => this;

        public override IDeferExchangerState Disconnect() => this;

        public override IDeferExchangerState HandleDispose() => this;
    }
}
