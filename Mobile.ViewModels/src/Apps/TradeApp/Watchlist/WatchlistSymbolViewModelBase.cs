/*
 * Keeps one watchlist row bound to whatever symbol item its wrapper currently holds, and relays
 * that item's quote and state events as property changes. AttachItem and DetachItem form a pair:
 * attach subscribes to the item and builds the per-symbol helpers, detach undoes exactly that. A
 * wrapper swap runs detach, then attach, then announces every property. Subclasses share this
 * lifecycle and must call the base Dispose to release it.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// One row of a watchlist. It follows the wrapper's current item: when the item is replaced,
    /// the daily change and the spot quote subscription are rebuilt for the new symbol. The
    /// daily change and the subscription need the symbol model and are absent until it is known.
    /// </summary>
    public abstract class WatchlistSymbolViewModelBase : ViewModel, IWatchlistSymbolViewModelBase
    {
        private readonly IDailyChangeValueSourceViewModelFactory _dailyChangeValueSourceViewModelFactory;
        private readonly IWatchlistSymbolSpotQuotesSubscriberFactory _watchlistSymbolSpotQuotesSubscriberFactory;

        /// <summary>
        /// Both helpers are null when the item has no symbol model, so the deviation properties
        /// then read null.
        /// </summary>
        private IDailyChangeValueSourceViewModel? _dailyChange;
        /// <summary>
        /// Set by AttachItem in the constructor, so it is never null afterwards; every plain
        /// property reads through it.
        /// </summary>
        private IWatchlistSymbolItem _item;
        private IWatchlistSymbolSpotQuotesSubscriber? _spotQuotesSubscriber;

        protected WatchlistSymbolViewModelBase(IWatchlistSymbolWrapper watchlistSymbol,
            IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
            ISymbolStateDescriptionService stateDescriptionService,
            IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory)
        {
            SymbolWrapper = watchlistSymbol;
            _dailyChangeValueSourceViewModelFactory = dailyChangeValueSourceViewModelFactory;
            _watchlistSymbolSpotQuotesSubscriberFactory = watchlistSymbolSpotQuotesSubscriberFactory;

            // SymbolState is read when the command runs, not when it is built, so after a swap it
            // describes the current item.
            DescribeSymbolStateCommand = new MobileRelayCommand(() => stateDescriptionService.DescribeSymbolState(SymbolState), null, true);

            // Attaches before subscribing to the wrapper, so a swap cannot arrive while nothing is
            // attached.
            AttachItem();
            SymbolWrapper.SymbolItemChanged += OnSymbolItemChanged;
        }

        public IWatchlistSymbolWrapper SymbolWrapper { get; }

        public string SymbolName => _item.Name;

        public SymbolState SymbolState => _item.SymbolState;

        public int SortOrder => _item.SortOrder;

        public Quote? High => _item.High;

        public Quote? Low => _item.Low;

        /// <summary>
        /// Ask minus bid in pips; 0 while either side is missing.
        /// </summary>
        public decimal Spread
        {
            get
            {
                var ask = _item.Ask;
                var bid = _item.Bid;

                // Ask 1.10250 and bid 1.10230 with a pip size of 0.0001 give 0.00020 / 0.0001 = 2
                // pips.
                return ask.HasValue && bid.HasValue
                    ? (ask.Value.Value - bid.Value.Value) / _item.DigitsInfo.PipSize
                    : 0m;
            }
        }

        public IMobileCommand DescribeSymbolStateCommand { get; }

        public decimal? PriceDeviationInPips => _dailyChange?.PriceDeviationInPips;

        public decimal? PriceDeviationInPercentage => _dailyChange?.PriceDeviationInPercentage;

        /// <summary>
        /// A new deviation object is built on every read from the current value and state, which is
        /// why it is raised together with state changes.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, SymbolState);

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, SymbolState);

        private void AttachItem()
        {
            // Always takes the wrapper's current item; DetachItem must run first, or the old
            // item's handlers would stay attached.
            _item = SymbolWrapper.WatchlistSymbolItem;
            _item.QuotesChanged += OnQuotesChanged;
            _item.SymbolStateChanged += OnSymbolStateChanged;

            // Without a symbol model, no daily change or quote subscription is created; they are
            // not created later unless the wrapper swaps items.
            var symbolModel = _item.TryGetSymbolModel();
            if (symbolModel != null)
            {
                _dailyChange = _dailyChangeValueSourceViewModelFactory.Create(symbolModel);
                _dailyChange.ValueSourceInvalidated += OnDailyChangeInvalidated;
                _spotQuotesSubscriber = _watchlistSymbolSpotQuotesSubscriberFactory.Create(symbolModel);
            }
        }

        private void DetachItem()
        {
            // Unsubscribes from the item captured at attach time, which is the old item during a
            // swap.
            _item.QuotesChanged -= OnQuotesChanged;
            _item.SymbolStateChanged -= OnSymbolStateChanged;

            if (_dailyChange != null)
            {
                _dailyChange.ValueSourceInvalidated -= OnDailyChangeInvalidated;
                _dailyChange.Dispose();
                _dailyChange = null;
            }

            // Nulling both helpers keeps a later attach that finds no symbol model from leaving
            // disposed objects behind.
            _spotQuotesSubscriber?.Dispose();
            _spotQuotesSubscriber = null;
        }

        private void OnSymbolItemChanged()
        {
            DetachItem();
            AttachItem();
            // Every property reads the item or the rebuilt helpers, so all of them may have
            // changed.
            RaiseAllPropertiesChanged();
        }

        private void OnQuotesChanged(IQuoteChangedFlags flags)
        {
            if (flags.WasHighChanged)
            {
                RaisePropertyChanged(nameof(High));
            }

            if (flags.WasLowChanged)
            {
                RaisePropertyChanged(nameof(Low));
            }

            // Spread depends on both sides, so a change to either one raises it.
            if (flags.WasAskChanged || flags.WasBidChanged)
            {
                RaisePropertyChanged(nameof(Spread));
            }
        }

        private void OnSymbolStateChanged()
        {
            RaisePropertyChanged(nameof(SymbolState));
            // The deviation wrappers carry the symbol state, so they have to be raised as well.
            RaiseDeviationChanged();
        }

        private void OnDailyChangeInvalidated()
        {
            RaiseDeviationChanged();
        }

        private void RaiseDeviationChanged()
        {
            RaisePropertyChanged(nameof(PriceDeviationInPips));
            RaisePropertyChanged(nameof(PriceDeviationInPercentage));
            RaisePropertyChanged(nameof(SymbolPriceDeviationInPips));
            RaisePropertyChanged(nameof(SymbolPriceDeviationInPercentage));
        }

        public virtual void Dispose()
        {
            // Unsubscribes from the wrapper first, so a swap cannot re-attach while the row is
            // being torn down.
            SymbolWrapper.SymbolItemChanged -= OnSymbolItemChanged;
            DetachItem();
            DescribeSymbolStateCommand.Dispose();
        }
    }
}
