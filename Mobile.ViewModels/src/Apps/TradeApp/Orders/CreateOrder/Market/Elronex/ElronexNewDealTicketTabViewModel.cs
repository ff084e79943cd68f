/*
 * Drives a deal-ticket tab for market orders on top of NewMarketOrderTabViewModelBase, adding
 * volume-weighted ask and bid quotes and a market-order switch. Activation builds the two VWAP
 * view models from the current symbol and size contexts and listens for their invalidation.
 * Deactivation and disposal detach those handlers and release the view models. Each of these
 * transitions, and each invalidation, asks PlaceOrderCommand to re-evaluate whether it can run.
 * When an order is sent, the switch decides whether the request asks for a tolerance check.
 */
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.Domain.Traders;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.Domain.Protection;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Core.BrokerConfiguration;
using Mobile.Indicators;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    /// <summary>
    /// The VWAP view models exist only between OnActivated and OnDeactivated; outside that window
    /// both properties are null, so readers must handle null as GetDesiredVwap does.
    /// </summary>
    public class ElronexNewDealTicketTabViewModel : NewMarketOrderTabViewModelBase, IElronexNewDealTicketTabViewModel
    {
        /// <summary>
        /// Backs IsMarketOrder and starts false, so a fresh tab sends orders with CheckTolerance
        /// set to true until market mode is switched on.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isMarketOrder;
        private readonly IVwapQuoteValueSourceContextAwareWrapperFactory _vwapQuoteValueSourceContextAwareWrapperFactory;
        /// <summary>
        /// Assigned through the properties below so that bindings are notified; null while the tab
        /// is inactive.
        /// </summary>
        private IThreadSafeValueSourceViewModel<Quote?> _vwapAskViewModel;
        private IThreadSafeValueSourceViewModel<Quote?> _vwapBidViewModel;

        /// <summary>
        /// Nearly every dependency is forwarded unchanged to the base class. Only the VWAP wrapper
        /// factory is kept here, because the VWAP sources are rebuilt on each activation rather
        /// than once at construction.
        /// </summary>
        public ElronexNewDealTicketTabViewModel(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
            IMarketOrderStopLossViewModelFactory symbolStopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<IValueSourcePerDependency<Domain.Symbols.Quotes.ValueSources.PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IServerCommunicator serverCommunicator,
            IActivateAccountService activateAccountService,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IVwapQuoteValueSourceContextAwareWrapperFactory vwapQuoteValueSourceContextAwareWrapperFactory,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext,
            INewPositionPrototypeFactory positionPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(
                tradeSideContext,
                symbolContext,
                sizeContext,
                commentContext,
                entryPriceContext,
                orderExpiryContext,
                stopLossContext,
                takeProfitContext,
                stopLimitRangeContext,
                isSignalLink,
                digitsInfoValueSourceFactory,
                symbolSelectorViewModelFactory,
                takeProfitViewModelFactory,
                symbolStopLossViewModelFactory,
                spotQuoteSubscriptionManager,
                symbolQuotesViewModelFactory,
                priceDeviationValueSourceFactory,
                symbolStatusValueSourceFactory,
                dailyChangeValueSourceFactory,
                serverCommunicator,
                activateAccountService,
                tradeCommandFactory,
                tradingCommandService,
                brokerSpecificStringsProvider,
                sizeWithExpectedMarginViewModelFactory,
                navigationCommandFactory,
                symbolDailyChangeHighLowDescriptionValueSourceFactory,
                afterOrderPlaceNavigationService,
                placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
                afterPlaceOrderNavigationActionContext,
                positionPrototypeFactory,
                highlightedChartPriceScrollableItemsRepository,
                tabletFullScreenChartContext,
                validationAdapterFactory,
                signalDeepLinkCreator,
                shareLinkService,
                mobileRelayCommandFactory)
        {
            _vwapQuoteValueSourceContextAwareWrapperFactory = vwapQuoteValueSourceContextAwareWrapperFactory;
            // Created with this view model as owner and an initial value of false.
            _isMarketOrder = MobileThreadSafeFields.CreateMutable(this, false);
        }

        /// <summary>
        /// The setter raises PropertyChanged so bindings switch to the new instance on activation
        /// and to null on deactivation.
        /// </summary>
        public IThreadSafeValueSourceViewModel<Quote?> VwapBidViewModel
        {
            get => _vwapBidViewModel;
            private set
            {
                _vwapBidViewModel = value;
                RaisePropertyChanged(nameof(VwapBidViewModel));
            }
        }

        public IThreadSafeValueSourceViewModel<Quote?> VwapAskViewModel
        {
            get => _vwapAskViewModel;
            private set
            {
                _vwapAskViewModel = value;
                RaisePropertyChanged(nameof(VwapAskViewModel));
            }
        }

        public override string CreateOrderButtonTitle => MobileStrings.NewOrder_CreateDealTicket;

        /// <summary>
        /// Read when the order parameters are assembled; see AddMarketOrderParameters.
        /// </summary>
        public bool IsMarketOrder
        {
            get => _isMarketOrder.Get();
            set => _isMarketOrder.Set(value, nameof(IsMarketOrder));
        }

        /// <summary>
        /// Base activation runs first so its own setup is in place before the VWAP sources are
        /// created. The command refresh comes last so its can-execute state is re-read once both
        /// VWAP view models exist.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            CreateVwapViewModels();

            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Mirrors OnActivated: after base deactivation the VWAP sources are released, and the
        /// command is refreshed again because they are now null.
        /// </summary>
        public override void OnDeactivated()
        {
            base.OnDeactivated();

            DisposeVwapViewModels();

            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        protected override void AddMarketOrderParameters(MarketOrderParameter parameter)
        {
            base.AddMarketOrderParameters(parameter);

            // Inverts the switch: market mode (true) sends CheckTolerance false, and deal-ticket
            // mode (false) sends true. Base parameters are filled first, so this assignment
            // replaces any CheckTolerance value the base set.
            parameter.CheckTolerance = !IsMarketOrder;
        }

        /// <summary>
        /// Picks the side a trade would fill against: a buy reads the ask VWAP, and any other side
        /// reads the bid. Returns null when that view model is absent because the tab is inactive,
        /// or when it has no value yet.
        /// </summary>
        private Quote? GetDesiredVwap()
        {
            return TradeSide == TradeSide.Buy ? VwapAskViewModel?.Value : VwapBidViewModel?.Value;
        }

        /// <summary>
        /// Both wrappers are built from SymbolContext and SizeContext, so the VWAP follows the
        /// selected symbol and order size. They differ only in the market-depth side requested.
        /// </summary>
        private void CreateVwapViewModels()
        {
            VwapAskViewModel = _vwapQuoteValueSourceContextAwareWrapperFactory
                .Create(SymbolContext, SizeContext, MarketDepthQuoteType.Ask)
                .ToThreadSafeViewModel();

            VwapBidViewModel = _vwapQuoteValueSourceContextAwareWrapperFactory
                .Create(SymbolContext, SizeContext, MarketDepthQuoteType.Bid)
                .ToThreadSafeViewModel();

            // Handlers are attached only after both properties are set, and each invalidation
            // refreshes the place-order command.
            VwapAskViewModel.ValueSourceInvalidated += OnAskVwapValueSourceInvalidated;
            VwapBidViewModel.ValueSourceInvalidated += OnBidVwapValueSourceInvalidated;
        }

        private void OnBidVwapValueSourceInvalidated()
        {
            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        private void OnAskVwapValueSourceInvalidated()
        {
            PlaceOrderCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Each side is checked separately and its property cleared after disposal. A second call,
        /// as when Dispose runs after OnDeactivated, therefore skips what is already released.
        /// </summary>
        private void DisposeVwapViewModels()
        {
            if (VwapAskViewModel != null)
            {
                // Unsubscribing before Dispose stops a late invalidation from calling back into
                // this view model.
                VwapAskViewModel.ValueSourceInvalidated -= OnAskVwapValueSourceInvalidated;
                VwapAskViewModel.Dispose();
                VwapAskViewModel = null;
            }

            if (VwapBidViewModel != null)
            {
                VwapBidViewModel.ValueSourceInvalidated -= OnBidVwapValueSourceInvalidated;
                VwapBidViewModel.Dispose();
                VwapBidViewModel = null;
            }
        }

        /// <summary>
        /// Releases this class's own resources before the base class, the reverse of construction
        /// order.
        /// </summary>
        public override void Dispose()
        {
            _isMarketOrder.Dispose();
            DisposeVwapViewModels();
            base.Dispose();
        }
    }
}
