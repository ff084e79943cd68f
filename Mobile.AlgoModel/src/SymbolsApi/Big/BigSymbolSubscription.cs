/*
 * Tracks the live quote of one symbol by name. The constructor starts loading the symbol model.
 * When the model arrives, the object listens for its quote changes, opens a spot quote
 * subscription and completes Subscribed with success. It completes Subscribed with failure if the
 * load failed or Dispose came first. QuoteChanged fires only while both bid and ask are known, and
 * Dispose detaches the handler and ends the quote subscription.
 */
using System;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Messages.SymbolsApi;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <inheritdoc />
    public class BigSymbolSubscription : IBigSymbolSubscription
    {
        #region Fields

        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        /// <summary>
        /// Completed by OnSymbolLoaded with either Success or Failure.
        /// </summary>
        private readonly Promise<PromiseResult> _subscribed = new Promise<PromiseResult>();
        private ISymbol _symbol;
        private ISubscription _quoteSubscription;
        /// <summary>
        /// Set by Dispose, so a symbol load that finishes later neither attaches handlers nor
        /// subscribes.
        /// </summary>
        private bool _disposed;

        #endregion

        #region Constructor

        public BigSymbolSubscription(string symbolName, ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            SymbolName = symbolName;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            symbolRepository.GetSymbolModelByName(symbolName, PublicCancellationToken.None).Completed += OnSymbolLoaded;
        }

        #endregion

        #region Implementation of IBigSymbolSubscription

        public event Action<IBigSymbolSubscription> QuoteChanged;

        public string SymbolName { get; }

        public IPromise<PromiseResult> Subscribed => _subscribed;

        public SymbolQuoteData Quote
        {
            get
            {
                // The quote is null until the symbol loads, and also while either bid or ask is
                // missing.
                var bid = _symbol?.Bid;
                var ask = _symbol?.Ask;
                return bid.HasValue && ask.HasValue
                    ? new SymbolQuoteData(SymbolName, (double)bid.Value.Value, (double)ask.Value.Value)
                    : null;
            }
        }

        #endregion

        #region Event Handlers

        private void OnSymbolLoaded(GetSymbolModelPromiseResult result)
        {
            if (_disposed || !result.Succeed || result.SymbolModel == null)
            {
                _subscribed.RaiseCompleted(PromiseResult.Failure);
                return;
            }

            _symbol = result.SymbolModel;
            _symbol.QuotesChanged += OnQuotesChanged;
            _quoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { _symbol });
            _subscribed.RaiseCompleted(PromiseResult.Success);
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // Quote changes that leave bid or ask missing are not reported.
            if (Quote != null)
                QuoteChanged?.Invoke(this);
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            _disposed = true;
            if (_symbol != null)
                _symbol.QuotesChanged -= OnQuotesChanged;
            _quoteSubscription?.Unsubscribe();
            // Cleared so that a second Dispose does not unsubscribe again.
            _quoteSubscription = null;
        }

        #endregion
    }
}
