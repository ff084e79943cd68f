/*
 * Backs a symbol info screen for whatever symbol the symbol context currently holds. Each shown
 * value is a named calculated field, read from the symbol or from per-context status and daily
 * change value sources that the constructor creates. Context events refresh only the fields they
 * affect, while replacing the whole symbol refreshes them all and raises a change for every
 * property. The view model also keeps spot quotes subscribed through an auto-subscriber, and it
 * exposes commands to describe the symbol's state and to manage its watchlist membership. Dispose
 * detaches every handler and disposes the objects the constructor created.
 */
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols.DailyChange;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.Empty, typeof(ISymbolInfoContextViewModel))]
    public sealed class SymbolInfoContextViewModel : ViewModel, ISymbolInfoContextViewModel
    {
        readonly ICalculatedField<Quote?> _ask;
        readonly ICalculatedField<TrendDirection> _askDirection;
        readonly ICalculatedField<Quote?> _bid;
        readonly ICalculatedField<TrendDirection> _bidDirection;
        readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        readonly IDailyChangeValueSource _dailyChangeValueSource;
        readonly ICalculatedField<string> _description;
        readonly ICalculatedField<Quote?> _high;
        readonly ICalculatedField<bool> _isBelongsToCurrentWatchlist;
        readonly ICalculatedField<Quote?> _low;
        readonly ICalculatedField<string> _name;
        readonly ICalculatedField<decimal?> _priceDeviationInPercentage;
        readonly ICalculatedField<decimal?> _priceDeviationInPips;
        readonly ISpotQuotesAutoSubscriberPerDependency _spotQuotesAutoSubscriber;
        readonly ISymbolStateDescriptionService _stateDescriptionService;
        readonly ICalculatedField<ISymbolStatus> _status;
        readonly ISymbolContext _symbolContext;
        readonly ISymbolOverviewMeasure _symbolOverviewMeasure;
        readonly ISymbolStatusValueSource _symbolStatusValueSource;

        /// <summary>
        /// Factories keyed by the symbol context give this view model its own status source, daily
        /// change source, watchlist command and quote auto-subscriber; Dispose disposes these. The
        /// repository and services passed in directly are only unsubscribed from.
        /// </summary>
        public SymbolInfoContextViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, IDailyChangeValueSource> dailyChangeValueSourceFactory,
            IFactory<ISymbolContext, IManageSymbolInWatchlistCommand> manageSymbolInWatchlistCommandFactory,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberFactory,
            ICurrentWatchlistRepository currentWatchlistRepository, ISymbolStateDescriptionService stateDescriptionService,
            ISymbolOverviewMeasure symbolOverviewMeasure, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _symbolContext = symbolContext;
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            _dailyChangeValueSource = dailyChangeValueSourceFactory.Create(_symbolContext);
            _currentWatchlistRepository = currentWatchlistRepository;
            _stateDescriptionService = stateDescriptionService;
            _symbolOverviewMeasure = symbolOverviewMeasure;

            // Each field is given the name of the public property that reads it.
            _ask = this.CreateCalculatedField("Ask", () => Symbol.Ask);
            _bid = this.CreateCalculatedField("Bid", () => Symbol.Bid);
            _askDirection = this.CreateCalculatedField("AskDirection", () => Symbol.AskDirection);
            _bidDirection = this.CreateCalculatedField("BidDirection", () => Symbol.BidDirection);
            _high = this.CreateCalculatedField("High", () => Symbol.High);
            _low = this.CreateCalculatedField("Low", () => Symbol.Low);
            _name = this.CreateCalculatedField("Name", () => Symbol.Name);
            _description = this.CreateCalculatedField("Description", () => Symbol.Description);
            // Status comes from the value source, not from the symbol, so it is refreshed by that
            // source's Invalidated event and not by context events.
            _status = this.CreateCalculatedField("Status", () => _symbolStatusValueSource.Value);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            _isBelongsToCurrentWatchlist =
                    this.CreateCalculatedField("IsBelongsToCurrentWatchlist", CalculateBelongsToCurrentWatchlist);
            // While the daily change source holds no value, both deviation fields are null.
            _priceDeviationInPercentage = this.CreateCalculatedField("PriceDeviationInPercentage",
                                                                     () => _dailyChangeValueSource.Value?.PriceDeviationInPercentage);
            _priceDeviationInPips = this.CreateCalculatedField("PriceDeviationInPips",
                                                               () => _dailyChangeValueSource.Value?.PriceDeviationInPips);

            _symbolContext.QuotesChanged += OnQuotesChanged;
            _symbolContext.AskDirectionChanged += OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged += OnBidDirectionChanged;
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
            _dailyChangeValueSource.Invalidated += OnDailyChangeInvalidated;
            _currentWatchlistRepository.SymbolsChanged += OnCurrentWatchlistSymbolsChanged;

            // Nothing here reads the auto-subscriber; it is kept only so that Dispose can dispose
            // it.
            _spotQuotesAutoSubscriber = spotQuotesAutoSubscriberFactory.Create(_symbolContext);

            DescribeSymbolStateCommand = mobileRelayCommandFactory.Create(DescribeSymbolState);
            ManageSymbolInWatchlistsCommand = manageSymbolInWatchlistCommandFactory.Create(_symbolContext);
        }

        /// <summary>
        /// The context is read on every access, so after the context's value changes, every field
        /// lambda above sees the new symbol.
        /// </summary>
        ISymbol Symbol => _symbolContext.Value;

        public Quote? Bid
        {
            get
            {
                // Each read of Bid first calls StopInUiThread on the overview measure; no other
                // property does this.
                _symbolOverviewMeasure.StopInUiThread();
                return _bid.Value;
            }
        }

        public Quote? Ask => _ask.Value;
        public Quote? High => _high.Value;
        public Quote? Low => _low.Value;
        public ISymbolStatus Status => _status.Value;
        public decimal? PriceDeviationInPips => _priceDeviationInPips.Value;
        public decimal? PriceDeviationInPercentage => _priceDeviationInPercentage.Value;
        public IMobileCommand DescribeSymbolStateCommand { get; }
        public IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        /// <summary>
        /// A new deviation object is built on every read, pairing the latest value with the current
        /// symbol state. RefreshSymbolPriceDeviation raises change notices for both of these
        /// properties when either input changes.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPips =>
                new SymbolPriceDeviation(_priceDeviationInPips.Value, _status.Value.SymbolState);

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage =>
                new SymbolPriceDeviation(_priceDeviationInPercentage.Value, _status.Value.SymbolState);

        public TrendDirection AskDirection => _askDirection.Value;
        public TrendDirection BidDirection => _bidDirection.Value;
        public bool IsBelongsToCurrentWatchlist => _isBelongsToCurrentWatchlist.Value;
        public string Name => _name.Value;
        public string Description => _description.Value;

        /// <summary>
        /// Replacing the symbol refreshes every field read from Symbol, and also watchlist
        /// membership, because membership compares by name. Status and daily change are not
        /// refreshed here; they wait for their own sources' Invalidated events. The final call
        /// raises changes for the computed properties too.
        /// </summary>
        void SymbolContextOnValueChanged()
        {
            _ask.Refresh();
            _askDirection.Refresh();
            _bid.Refresh();
            _bidDirection.Refresh();
            _high.Refresh();
            _isBelongsToCurrentWatchlist.Refresh();
            _low.Refresh();
            _name.Refresh();
            _description.Refresh();
            RaiseAllPropertiesChanged();
        }

        void OnSymbolStatusValueSourceInvalidated()
        {
            _status.Refresh();
            RefreshSymbolPriceDeviation();
        }

        void RefreshSymbolPriceDeviation()
        {
            RaisePropertyChanged(() => SymbolPriceDeviationInPercentage);
            RaisePropertyChanged(() => SymbolPriceDeviationInPips);
        }

        void OnCurrentWatchlistSymbolsChanged()
        {
            _isBelongsToCurrentWatchlist.Refresh();
        }

        /// <summary>
        /// Returns true only when a current watchlist exists, its symbol list is not null, and some
        /// entry exactly equals the symbol name. The == true turns a null from either ?. into
        /// false.
        /// </summary>
        bool CalculateBelongsToCurrentWatchlist()
        {
            return _currentWatchlistRepository.Current?.Symbols?.Any(symbolName => symbolName == _symbolContext.Value.Name) == true;
        }

        void OnDailyChangeInvalidated()
        {
            _priceDeviationInPercentage.Refresh();
            _priceDeviationInPips.Refresh();
            RefreshSymbolPriceDeviation();
        }

        /// <summary>
        /// QuoteType is treated as bit flags, so one event can refresh several fields; for example,
        /// Bid | Ask refreshes both of those fields and leaves High and Low untouched.
        /// </summary>
        void OnQuotesChanged(QuoteType quoteType)
        {
            if (quoteType.HasBitFlag(QuoteType.Bid))
                _bid.Refresh();

            if (quoteType.HasBitFlag(QuoteType.Ask))
                _ask.Refresh();

            if (quoteType.HasBitFlag(QuoteType.High))
                _high.Refresh();

            if (quoteType.HasBitFlag(QuoteType.Low))
                _low.Refresh();
        }

        void OnAskDirectionChanged()
        {
            _askDirection.Refresh();
        }

        void OnBidDirectionChanged()
        {
            _bidDirection.Refresh();
        }

        void DescribeSymbolState()
        {
            // Uses the symbol state taken from the current Status value at the moment the command
            // runs.
            _stateDescriptionService.DescribeSymbolState(Status.SymbolState);
        }

        /// <summary>
        /// Handlers are removed before the owned objects are disposed, so an Invalidated event
        /// raised during their disposal no longer reaches this view model.
        /// </summary>
        public void Dispose()
        {
            _currentWatchlistRepository.SymbolsChanged -= OnCurrentWatchlistSymbolsChanged;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolContext.AskDirectionChanged -= OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged -= OnBidDirectionChanged;
            _dailyChangeValueSource.Invalidated -= OnDailyChangeInvalidated;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            DescribeSymbolStateCommand.Dispose();
            ManageSymbolInWatchlistsCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _dailyChangeValueSource.Dispose();
            _spotQuotesAutoSubscriber.Dispose();
        }
    }
}
