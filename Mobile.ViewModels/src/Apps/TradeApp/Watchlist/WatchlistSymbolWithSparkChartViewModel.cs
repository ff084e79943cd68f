/*
 * Drives one watchlist row. It mirrors the current watchlist item's quotes and trend directions,
 * counts open positions on the symbol, tracks whether the symbol is the one shown in the tablet
 * full-screen chart, and opens the overview, phone chart and create-order screens. The constructor
 * builds the commands and then subscribes to the wrapper, the item, the position collection and
 * the tablet chart context. Every handler only raises property or can-execute notifications, so
 * bound views re-read the getters. When the wrapper swaps its item, the item handlers move to the
 * new item, and Dispose undoes every subscription and disposes everything the row owns.
 */
using System.Globalization;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Watchlist row with quotes, the daily change, the count of open positions of the symbol and
    /// a spark chart. Buy and sell open the create-order screen for the symbol.
    /// </summary>
    public sealed class WatchlistSymbolWithSparkChartViewModel : WatchlistSymbolViewModelBase, IWatchlistSymbolWithSparkChartViewModel
    {
        private readonly IBuySellClickedFromWatchlistEventSource _buySellClickedFromWatchlistEventSource;
        private readonly INavigationService _navigationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly IChartRepository _chartRepository;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        private readonly IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> _phoneFullScreenChartViewModelFactory;
        /// <summary>
        /// The item whose events are currently subscribed. AttachItem replaces it whenever the
        /// wrapper reports a new item, so quote getters always read the latest one.
        /// </summary>
        private IWatchlistSymbolItem _item;
        /// <summary>
        /// Context made for the last phone full-screen chart opened from this row. It is null until
        /// the first opening, disposed when a new one replaces it, and disposed on Dispose.
        /// </summary>
        private ISymbolContext _fullScreenSymbolContext;

        public WatchlistSymbolWithSparkChartViewModel(IWatchlistSymbolWrapper watchlistSymbol,
            IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
            ISymbolStateDescriptionService stateDescriptionService,
            IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory,
            IFactory<string, ISparkChartViewModel> sparkChartViewModelFactory,
            IPositionRepository positionRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IBuySellClickedFromWatchlistEventSource buySellClickedFromWatchlistEventSource,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IChartRepository chartRepository,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> phoneFullScreenChartViewModelFactory)
            : base(watchlistSymbol, dailyChangeValueSourceViewModelFactory, stateDescriptionService, watchlistSymbolSpotQuotesSubscriberFactory)
        {
            _positionRepository = positionRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _buySellClickedFromWatchlistEventSource = buySellClickedFromWatchlistEventSource;
            _navigationService = navigationService;
            _chartRepository = chartRepository;
            _symbolContextFactory = symbolContextFactory;
            _phoneFullScreenChartViewModelFactory = phoneFullScreenChartViewModelFactory;

            // Created once from the symbol name and not rebuilt when the wrapper swaps its item.
            ChartViewModel = sparkChartViewModelFactory.Create(SymbolName);
            ShowSymbolOverviewCommand = navigationCommandFactory.Create(typeof(SymbolOverviewViewModel),
                new SymbolOverviewViewModelParameters { SymbolName = SymbolName });
            // Both the chart command and the select command can run only while the item has a
            // symbol model. OnItemChanged re-raises both, because a new item may have a model
            // where the old one had none.
            ShowPhoneFullScreenChartCommand = navigationCommandFactory.Create(ShowPhoneFullScreenChart,
                () => SymbolWrapper.WatchlistSymbolItem.TryGetSymbolModel() != null);
            SelectSymbolCommand = new MobileRelayCommand(SelectSymbol, () => SymbolWrapper.WatchlistSymbolItem.TryGetSymbolModel() != null, true);
            // Buy and sell can run only while IsTradeEnabled is true. OnTradeEnabilityChanged
            // re-raises their can-execute whenever its inputs change.
            BuyCommand = navigationCommandFactory.Create(() => CreateOrder(TradeSide.Buy), () => IsTradeEnabled);
            SellCommand = navigationCommandFactory.Create(() => CreateOrder(TradeSide.Sell), () => IsTradeEnabled);

            // AttachItem must run before any subscription here, so that _item is set before a
            // getter or handler reads it.
            AttachItem();
            SymbolWrapper.SymbolItemChanged += OnItemChanged;
            _positionRepository.Positions.Changed += OnPositionsChanged;
            _tabletFullScreenChartContext.SymbolChanged += OnSelectedSymbolChanged;
        }

        /// <summary>
        /// False while the tablet context has no symbol, because null never equals a row's name.
        /// </summary>
        public bool IsSelected => _tabletFullScreenChartContext.Symbol?.Name == SymbolName;

        public Quote? Bid => _item.Bid;

        public Quote? Ask => _item.Ask;

        public TrendDirection AskDirection => _item.AskDirection;

        public TrendDirection BidDirection => _item.BidDirection;

        /// <summary>
        /// Trading needs an online symbol with both sides quoted.
        /// </summary>
        public bool IsTradeEnabled => SymbolState != SymbolState.Offline && _item.Bid.HasValue && _item.Ask.HasValue;

        public INavigationCommand ShowSymbolOverviewCommand { get; }

        public INavigationCommand ShowPhoneFullScreenChartCommand { get; }

        public IMobileCommand SelectSymbolCommand { get; }

        /// <summary>
        /// Two decimals in invariant culture, with a plus sign only for positive values. For
        /// example, 1.234 gives "+1.23%", -0.5 gives "-0.50%", and zero gives "0.00%" with no sign.
        /// The result is empty when no deviation is known.
        /// </summary>
        public string DailyDeviationText
        {
            get
            {
                decimal? percentage = PriceDeviationInPercentage;
                if (!percentage.HasValue)
                    return string.Empty;

                string sign = percentage.Value > 0 ? "+" : string.Empty;
                return sign + percentage.Value.ToString("0.00", CultureInfo.InvariantCulture) + "%";
            }
        }

        /// <summary>
        /// Recounted on every read by scanning all positions. OnPositionsChanged only announces
        /// that the count may differ.
        /// </summary>
        public int PositionsCount => _positionRepository.Positions.Count(x => x.SymbolName == SymbolName);

        public ISparkChartViewModel ChartViewModel { get; }

        public INavigationCommand SellCommand { get; }

        public INavigationCommand BuyCommand { get; }

        /// <summary>
        /// The buy/sell event is raised before the screen is pushed. The order screen receives only
        /// the side and the symbol name, not the quotes.
        /// </summary>
        private void CreateOrder(TradeSide tradeSide)
        {
            _buySellClickedFromWatchlistEventSource.RaiseEvent(tradeSide, SymbolName);
            _navigationService.Push(typeof(CreateOrderViewModel), new CreateOrderViewModelParameters
            {
                TradeSide = tradeSide,
                SymbolName = SymbolName
            });
        }

        /// <summary>
        /// Opens the user's local chart on this symbol; the symbol context lives until the next
        /// opening or the row's disposal.
        /// </summary>
        private void ShowPhoneFullScreenChart()
        {
            ISymbol symbol = _item.TryGetSymbolModel();
            if (symbol == null)
                return;

            // The local chart context is retargeted to this symbol, so whichever row opens the
            // chart last decides its symbol name.
            IChartJsonContext chartJsonContext = _chartRepository.LocalChartContext;
            chartJsonContext.SymbolName = SymbolName;
            // The previous context is disposed before the new one is made, so each row keeps at
            // most one full-screen context alive.
            _fullScreenSymbolContext?.Dispose();
            _fullScreenSymbolContext = _symbolContextFactory.CreateForSymbol(symbol);

            IPhoneFullScreenChartViewModel viewModel = _phoneFullScreenChartViewModelFactory.Create(chartJsonContext, _fullScreenSymbolContext);
            // InitializeAsync is not awaited, so the chart is pushed without waiting for
            // initialization to end. Trade availability is taken once, at opening time.
            viewModel.InitializeAsync(new FullScreenChartViewModelParameters
            {
                IsSymbolTradeAvailable = IsTradeEnabled,
                ShowPositionsAndOrdersOptions = true
            });
            _navigationService.Push(viewModel);
        }

        /// <summary>
        /// Does nothing when the item has no symbol model. Otherwise the tablet context changes its
        /// symbol, and every subscribed row then re-reads IsSelected.
        /// </summary>
        private void SelectSymbol()
        {
            ISymbol symbol = _item.TryGetSymbolModel();
            if (symbol != null)
                _tabletFullScreenChartContext.ChangeSymbol(symbol);
        }

        /// <summary>
        /// Subscribes to the four item events. DetachItem must run on the same _item before it is
        /// replaced, or the old item keeps calling this row.
        /// </summary>
        private void AttachItem()
        {
            _item = SymbolWrapper.WatchlistSymbolItem;
            _item.QuotesChanged += OnQuotesChanged;
            _item.AskDirectionChanged += OnAskDirectionChanged;
            _item.BidDirectionChanged += OnBidDirectionChanged;
            _item.SymbolStateChanged += OnTradeEnabilityChanged;
        }

        private void DetachItem()
        {
            _item.QuotesChanged -= OnQuotesChanged;
            _item.AskDirectionChanged -= OnAskDirectionChanged;
            _item.BidDirectionChanged -= OnBidDirectionChanged;
            _item.SymbolStateChanged -= OnTradeEnabilityChanged;
        }

        /// <summary>
        /// The order matters: DetachItem still sees the old _item, and AttachItem then reads the
        /// new one from the wrapper. Trade enabling and both symbol-model commands are re-raised,
        /// because the new item may differ in quotes, state or model.
        /// </summary>
        private void OnItemChanged()
        {
            DetachItem();
            AttachItem();
            OnTradeEnabilityChanged();
            SelectSymbolCommand.RaiseCanExecuteChanged();
            ShowPhoneFullScreenChartCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the sides that changed are announced. Any quote change also refreshes the deviation
        /// text and trade enabling, since IsTradeEnabled requires both quotes.
        /// </summary>
        private void OnQuotesChanged(IQuoteChangedFlags flags)
        {
            if (flags.WasAskChanged)
                RaisePropertyChanged(nameof(Ask));
            if (flags.WasBidChanged)
                RaisePropertyChanged(nameof(Bid));
            if (flags.WasAskChanged || flags.WasBidChanged)
            {
                RaisePropertyChanged(nameof(DailyDeviationText));
                OnTradeEnabilityChanged();
            }
        }

        private void OnAskDirectionChanged() => RaisePropertyChanged(nameof(AskDirection));

        private void OnBidDirectionChanged() => RaisePropertyChanged(nameof(BidDirection));

        /// <summary>
        /// Shared by state and quote changes. Buy and Sell read IsTradeEnabled for can-execute, so
        /// they are re-raised along with it.
        /// </summary>
        private void OnTradeEnabilityChanged()
        {
            RaisePropertyChanged(nameof(IsTradeEnabled));
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        private void OnPositionsChanged() => RaisePropertyChanged(nameof(PositionsCount));

        private void OnSelectedSymbolChanged() => RaisePropertyChanged(nameof(IsSelected));

        /// <summary>
        /// Unsubscribes from the shared sources first, so no handler runs against disposed
        /// commands. It then disposes the owned chart, commands and context, and the base comes
        /// last.
        /// </summary>
        public override void Dispose()
        {
            SymbolWrapper.SymbolItemChanged -= OnItemChanged;
            _positionRepository.Positions.Changed -= OnPositionsChanged;
            _tabletFullScreenChartContext.SymbolChanged -= OnSelectedSymbolChanged;
            DetachItem();
            ChartViewModel.Dispose();
            ShowSymbolOverviewCommand.Dispose();
            ShowPhoneFullScreenChartCommand.Dispose();
            SelectSymbolCommand.Dispose();
            BuyCommand.Dispose();
            SellCommand.Dispose();
            _fullScreenSymbolContext?.Dispose();
            base.Dispose();
        }
    }
}
