/*
 * Creates the context objects that hold the parts of an order being composed, returning a new
 * instance on every call. Size, trade side, comment and entry price contexts start from values the
 * caller passes. Stop-loss and take-profit contexts get the shared price calculation service, and
 * order expiry gets the user time service. The stop-limit range and after-place navigation
 * contexts take no arguments. Nothing is cached, so callers wanting a shared context must keep and
 * pass around the returned instance.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.Domain.Protection;
    using Mobile.Domain.Sizes;
    using Mobile.Domain.Time;
    using Mobile.Domain.Traders;
    using Mobile.Domain.Trading;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

    /// <summary>
    /// Exported under IContextFactory; its two services come from the container.
    /// </summary>
    [Export(typeof(IContextFactory))]
    public sealed class ContextFactory : IContextFactory
    {
        private readonly IPriceCalculationService _priceCalculationService;
        private readonly IUserTimeService _userTimeService;

        public ContextFactory(IPriceCalculationService priceCalculationService, IUserTimeService userTimeService)
        {
            _priceCalculationService = priceCalculationService;
            _userTimeService = userTimeService;
        }

        /// <summary>
        /// The default order size group travels with the initial size into the same context.
        /// </summary>
        public ISizeContext CreateSizeContext(Size size, DefaultOrderSizeGroup group)
        {
            return new SizeContext(size, group);
        }

        public IContext<TradeSide> CreateTradeSideContext(TradeSide tradeSide)
        {
            return new Context<TradeSide>(tradeSide);
        }

        public ICommentContext CreateCommentContext(string value)
        {
            return new CommentContext(value);
        }

        public IEntryPriceContext CreateEntryPriceContext(EntryPrice value)
        {
            return new EntryPriceContext(value);
        }

        /// <summary>
        /// Every stop-loss and take-profit context built here gets the single
        /// _priceCalculationService held by this factory.
        /// </summary>
        public IStopLossContext CreateStopLossContext()
        {
            return new StopLossContext(_priceCalculationService);
        }

        public ITakeProfitContext CreateTakeProfitContext()
        {
            return new TakeProfitContext(_priceCalculationService);
        }

        public IStopLimitRangeContext CreateStopLimitRangeContext()
        {
            return new StopLimitRangeContext();
        }

        /// <summary>
        /// Expiry contexts are built with the user time service, not with a fixed time.
        /// </summary>
        public IOrderExpiryContext CreateOrderExpiryContext()
        {
            return new OrderExpiryContext(_userTimeService);
        }

        public IAfterPlaceOrderNavigationActionContext CreateAfterPlaceOrderNavigationActionContext()
        {
            return new AfterPlaceOrderNavigationActionContext();
        }
    }
}
