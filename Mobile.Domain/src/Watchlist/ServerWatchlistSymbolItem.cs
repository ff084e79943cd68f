/*
 * Adapts a live symbol model into a watchlist item. It mirrors ask, bid, high and low into its own
 * fields and exposes daily change and symbol state from value sources it creates. It re-raises the
 * model's quote, direction and state changes. Every non-null quote, non-null daily change and
 * state change is also written to the watchlist symbols cache service. The constructor subscribes
 * to the model and both value sources, and Dispose removes each subscription and disposes both
 * sources.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.ValueSources;
using Core.Tools.Extensions;

namespace Mobile.Domain.Watchlist
{
    public sealed class ServerWatchlistSymbolItem : IWatchlistSymbolItem, IIsReadyChangedListener, IQuotesChangedListener
    {
        private readonly ISymbol _symbolModel;
        private readonly IWatchlistSymbolsCacheService _cacheService;
        private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;

        /// <summary>
        /// Null until the model supplies a value; once set they are never reset to null, because
        /// the setters ignore null.
        /// </summary>
        private Quote? _ask;
        private Quote? _bid;
        private Quote? _high;
        private Quote? _low;

        public ServerWatchlistSymbolItem(
            ISymbol symbolModel,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IWatchlistSymbolsCacheService watchlistSymbolsCacheService)
        {
            _symbolModel = symbolModel;
            _cacheService = watchlistSymbolsCacheService;
            // Both value sources are created before the first cache writes, since CacheDailyChange
            // and CacheSymbolStatus read them; this item disposes both.
            DailyChange = priceDeviationValueSourceFactory.CreateDailyChange(symbolModel);
            _symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(symbolModel);
            CacheDailyChange();
            CacheSymbolStatus();

            symbolModel.QuotesChangedEvent.AddListener(this, true);
            symbolModel.AskDirectionChanged += RaiseAskDirectionChanged;
            symbolModel.BidDirectionChanged += RaiseBidDirectionChanged;
            symbolModel.IsReadyChangedEvent.AddListener(this, true);

            // Assigning through the setters caches the initial non-null quotes at once, which
            // relies on _cacheService already being set above.
            Bid = symbolModel.Bid;
            Ask = symbolModel.Ask;
            High = symbolModel.High;
            Low = symbolModel.Low;

            DailyChange.Invalidated += OnDailyChangeInvalidated;
            _symbolStatusValueSource.Invalidated += OnSymbolStatusChanged;
        }

        /// <summary>
        /// The direction getters report Same until the model is ready, so a readiness change raises
        /// both direction events and listeners then read the real values.
        /// </summary>
        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            RaiseAskDirectionChanged();
            RaiseBidDirectionChanged();
        }

        void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            // Only the fields flagged as changed are copied, and the same flags are then forwarded
            // to QuotesChanged subscribers.
            if (quoteChangedFlags.WasAskChanged)
                Ask = _symbolModel.Ask;

            if (quoteChangedFlags.WasBidChanged)
                Bid = _symbolModel.Bid;

            if (quoteChangedFlags.WasLowChanged)
                Low = _symbolModel.Low;

            if (quoteChangedFlags.WasHighChanged)
                High = _symbolModel.High;

            QuotesChanged.Raise(quoteChangedFlags);
        }

        public Quote? Bid
        {
            get => _bid;
            private set
            {
                // A null quote is ignored, which keeps the last value both here and in the cache;
                // the cache receives the quote's inner Value.
                if (value != null)
                {
                    _bid = value;
                    _cacheService.UpdateBid(this, _bid.Value.Value);
                }
            }
        }

        public Quote? Ask
        {
            get => _ask;
            private set
            {
                if (value != null)
                {
                    _ask = value;
                    _cacheService.UpdateAsk(this, _ask.Value.Value);
                }
            }
        }

        public Quote? High
        {
            get => _high;
            private set
            {
                if (value != null)
                {
                    _high = value;
                    _cacheService.UpdateHigh(this, _high.Value.Value);
                }
            }
        }

        public Quote? Low
        {
            get => _low;
            private set
            {
                if (value != null)
                {
                    _low = value;
                    _cacheService.UpdateLow(this, _low.Value.Value);
                }
            }
        }

        public string Name => _symbolModel.Name;
        public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
        /// <summary>
        /// Read from the status value source on each access rather than stored here.
        /// </summary>
        public SymbolState SymbolState => _symbolStatusValueSource.Value.SymbolState;
        public event Action SymbolStateChanged;

        public TrendDirection AskDirection => _symbolModel.IsReady ? _symbolModel.AskDirection : TrendDirection.Same;

        public TrendDirection BidDirection => _symbolModel.IsReady ? _symbolModel.BidDirection : TrendDirection.Same;
        public DigitsInfo DigitsInfo => _symbolModel.DigitsInfo;
        /// <summary>
        /// Set from outside; the current watchlist repository assigns it from the symbol's position
        /// in the loaded list.
        /// </summary>
        public int SortOrder { get; set; }

        public event Action<IQuoteChangedFlags> QuotesChanged;

        public event Action AskDirectionChanged;

        public event Action BidDirectionChanged;

        /// <summary>
        /// Always returns the wrapped model for a server item.
        /// </summary>
        public ISymbol TryGetSymbolModel()
        {
            return _symbolModel;
        }

        /// <summary>
        /// Only refreshes the cache; consumers subscribe to DailyChange directly for its changes.
        /// </summary>
        private void OnDailyChangeInvalidated()
        {
            CacheDailyChange();
        }

        /// <summary>
        /// The cache is written before SymbolStateChanged is raised.
        /// </summary>
        private void OnSymbolStatusChanged()
        {
            CacheSymbolStatus();
            SymbolStateChanged.Raise();
        }

        private void CacheSymbolStatus()
        {
            _cacheService.UpdateSymbolStatus(this, SymbolState);
        }

        private void CacheDailyChange()
        {
            // A null daily change leaves the previously cached values untouched; otherwise pips
            // and percentage are written together.
            if (DailyChange.Value != null)
                _cacheService.UpdateDailyChange(this, DailyChange.Value.Value.PriceDeviationInPips, DailyChange.Value.Value.PriceDeviationInPercentage);
        }

        private void RaiseBidDirectionChanged()
        {
            BidDirectionChanged.Raise();
        }

        private void RaiseAskDirectionChanged()
        {
            AskDirectionChanged.Raise();
        }

        /// <summary>
        /// Handlers are detached from the model and the value sources before both value sources are
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _symbolModel.QuotesChangedEvent.RemoveListener(this);
            _symbolModel.AskDirectionChanged -= RaiseAskDirectionChanged;
            _symbolModel.BidDirectionChanged -= RaiseBidDirectionChanged;
            _symbolModel.IsReadyChangedEvent.RemoveListener(this);

            DailyChange.Invalidated -= OnDailyChangeInvalidated;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusChanged;

            DailyChange.Dispose();
            _symbolStatusValueSource.Dispose();
        }
    }
}
