/*
 * Builds the pending-order view model used on the chart sheet by joining the per-order contexts
 * handed to Create with a fixed set of services injected once through the constructor. The factory
 * keeps no mutable state of its own. Every Create call constructs a new
 * SymbolPendingOrderViewModel, and each one receives the same service instances the factory was
 * built with. Because the contexts come from the caller, two view models share order state only if
 * the caller passes them the same context objects.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Context;
    using Mobile.Domain.Traders;
    using Mobile.Domain.Trading;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
    using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
    using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
    using Mobile.ViewModels.Chart.FullScreenChart;
    using Mobile.ViewModels.Chart.Tablet;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Controls.SizeControl;
    using Mobile.ViewModels.Kyc;
    using Mobile.ViewModels.Localization;
    using Mobile.ViewModels.Orders.Factories;
    using Mobile.ViewModels.Symbols.Status;
    using Mobile.ViewModels.Symbols.Trade.PendingOrder;

    /// <summary>
    /// Exported to the container under IChartSheetPendingOrderViewModelFactory, so consumers depend
    /// on the interface and the container supplies the thirteen constructor arguments.
    /// </summary>
    [Export(typeof(IChartSheetPendingOrderViewModelFactory))]
    public sealed class ChartSheetPendingOrderViewModelFactory : IChartSheetPendingOrderViewModelFactory
    {
        /// <summary>
        /// These thirteen readonly fields are set only in the constructor. The factory calls no
        /// method on any of them; they exist only to be forwarded into each view model that Create
        /// builds.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ICanExecutePendingOrderCalculatorFactory _canExecutePendingOrderCalculatorFactory;
        private readonly IEntryPriceViewModelDefaultPriceService _defaultPriceService;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISizeViewModelFactory _sizeViewModelFactory;
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;
        /// <summary>
        /// Unlike the other fields, this is a factory keyed by symbol context, not a ready value
        /// source. The view model can therefore build a status source for whichever symbol context
        /// it was given.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// Each argument is stored as is, with no checks. Parameter order differs from field order
        /// and from the order Create forwards them in, but each value is assigned to its field by
        /// name.
        /// </summary>
        public ChartSheetPendingOrderViewModelFactory(
            ISizeViewModelFactory sizeViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IOrderCommandFactory orderCommandFactory,
            ITradingCommandService tradingCommandService,
            IActivateAccountService activateAccountService,
            IServerCommunicator serverCommunicator,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory,
            IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ISymbolDefaultSizeService symbolDefaultSizeService,
            IEntryPriceViewModelDefaultPriceService defaultPriceService)
        {
            _sizeViewModelFactory = sizeViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _canExecutePendingOrderCalculatorFactory = canExecutePendingOrderCalculatorFactory;
            _orderCommandFactory = orderCommandFactory;
            _tradingCommandService = tradingCommandService;
            _activateAccountService = activateAccountService;
            _serverCommunicator = serverCommunicator;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _orderPrototypeFactory = orderPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _symbolDefaultSizeService = symbolDefaultSizeService;
            _defaultPriceService = defaultPriceService;
        }

        /// <summary>
        /// The ten context parameters carry the state of the order being composed and come from the
        /// caller. Each call returns a fresh instance, so calling twice with the same contexts
        /// yields two view models working on the same contexts.
        /// </summary>
        public ISymbolPendingOrderViewModel Create(
            IThreadSafeChartContext threadSafeChartContext,
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IOrderExpiryContext orderExpiryContext,
            ISizeContext sizeContext,
            IEntryPriceContext entryPriceContext,
            ICommentContext commentContext,
            IStopLimitRangeContext stopLimitRangeContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext)
        {
            // The SymbolPendingOrderViewModel constructor is positional. The ten contexts go
            // first, in the same order as Create's parameters, followed by the thirteen stored
            // services, and this sequence must stay aligned with that constructor.
            return new SymbolPendingOrderViewModel(
                threadSafeChartContext,
                symbolContext,
                tradeSideContext,
                orderExpiryContext,
                sizeContext,
                entryPriceContext,
                commentContext,
                stopLimitRangeContext,
                stopLossContext,
                takeProfitContext,
                _sizeViewModelFactory,
                _mobileRelayCommandFactory,
                _brokerSpecificStringsProvider,
                _canExecutePendingOrderCalculatorFactory,
                _orderCommandFactory,
                _tradingCommandService,
                _activateAccountService,
                _serverCommunicator,
                _symbolStatusContextValueSourceFactory,
                _orderPrototypeFactory,
                _highlightedChartPriceScrollableItemsRepository,
                _symbolDefaultSizeService,
                _defaultPriceService);
        }
    }
}
