/*
 * Builds the four tabs of an order form around one shared set of contexts. SetUp first tears down
 * any previous form. It then picks the size, creates the contexts, copies optional order data into
 * them, creates one tab per kind and initializes each tab. Clear disposes the tabs and then the
 * contexts, and leaves an empty tab list and null contexts. Because the symbol context passed to
 * SetUp ends up in Contexts, it is disposed by the next SetUp, Clear or Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    /// <summary>
    /// Market, limit, stop and stop limit tabs in this order. The form starts with the side, size,
    /// entry price and other values the caller passed; without a size, the symbol's default size of
    /// the order form applies.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICreateOrderTabCollection))]
    public sealed class CreateOrderTabCollection : ICreateOrderTabCollection
    {
        /// <summary>
        /// Fixes both the creation order and the order of Tabs: market at index 0, then limit, stop
        /// and stop limit.
        /// </summary>
        private static readonly CreateOrderTabKind[] TabKinds =
            { CreateOrderTabKind.Market, CreateOrderTabKind.Limit, CreateOrderTabKind.Stop, CreateOrderTabKind.StopLimit };

        private readonly ICreateOrderTabFactory _createOrderTabFactory;
        private readonly Mobile.ViewModels.Symbols.Trade.IContextFactory _contextFactory;
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;
        /// <summary>
        /// Starting with an empty array lets Clear run before the first SetUp without a null check.
        /// </summary>
        private INewOrderTabViewModel[] _tabs = Array.Empty<INewOrderTabViewModel>();

        public CreateOrderTabCollection(ICreateOrderTabFactory createOrderTabFactory,
            Mobile.ViewModels.Symbols.Trade.IContextFactory contextFactory,
            ISymbolDefaultSizeService symbolDefaultSizeService)
        {
            _createOrderTabFactory = createOrderTabFactory;
            _contextFactory = contextFactory;
            _symbolDefaultSizeService = symbolDefaultSizeService;
        }

        public IReadOnlyList<INewOrderTabViewModel> Tabs => _tabs;

        public CreateOrderContexts Contexts { get; private set; }

        /// <summary>
        /// Calling SetUp again replaces the whole form: the old tabs and contexts are disposed
        /// before new ones are made.
        /// </summary>
        public void SetUp(ISymbolContext symbolContext, CreateOrderViewModelParameters parameters, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext)
        {
            Clear();

            // An explicit size wins. Only a null size falls back to the symbol's stored default
            // for the CreateOrder group. The same group is used for the size context below.
            var size = parameters.Size ?? _symbolDefaultSizeService.GetDefaultSize(symbolContext.Value, DefaultOrderSizeGroup.CreateOrder);
            // Data is optional. Without it, the comment context gets a null comment and ApplyData
            // is skipped.
            var data = parameters.CreateOrderData;

            // Every tab receives these same instances, which is how a value typed on one tab still
            // shows after switching tabs.
            Contexts = new CreateOrderContexts
            {
                SymbolContext = symbolContext,
                TradeSideContext = _contextFactory.CreateTradeSideContext(parameters.TradeSide),
                SizeContext = _contextFactory.CreateSizeContext(size, DefaultOrderSizeGroup.CreateOrder),
                CommentContext = _contextFactory.CreateCommentContext(data?.Comment),
                EntryPriceContext = _contextFactory.CreateEntryPriceContext(new EntryPrice(parameters.EntryPrice)),
                OrderExpiryContext = _contextFactory.CreateOrderExpiryContext(),
                StopLossContext = _contextFactory.CreateStopLossContext(),
                TakeProfitContext = _contextFactory.CreateTakeProfitContext(),
                StopLimitRangeContext = _contextFactory.CreateStopLimitRangeContext(),
                IsSignalLink = parameters.IsSignalLink,
                AfterPlaceOrderNavigationActionContext = afterPlaceOrderNavigationActionContext
            };

            // The data is applied before any tab exists, so each tab starts from the filled-in
            // contexts.
            if (data != null)
            {
                ApplyData(data, Contexts);
            }

            // All tabs are created before any is initialized. A tab therefore never initializes
            // while a later tab is missing.
            _tabs = TabKinds.Select(kind => _createOrderTabFactory.Create(kind, Contexts)).ToArray();
            foreach (var tab in _tabs)
            {
                tab.Initialize();
            }
        }

        /// <summary>Protections given as a price are left to the tabs, which convert them on their own.</summary>
        private static void ApplyData(CreateOrderData data, CreateOrderContexts contexts)
        {
            contexts.EntryPriceContext.OrderTriggerMethod = data.EntryTriggerMethod;
            contexts.OrderExpiryContext.IsEnabled = data.IsExpiryEnabled;
            if (data.ExpiryDateTime.HasValue)
            {
                contexts.OrderExpiryContext.ExpiryDateTime = data.ExpiryDateTime.Value;
            }

            contexts.StopLossContext.IsEnabled = data.IsStopLossEnabled;
            // The pips values are assigned even when null, which replaces whatever the context
            // started with.
            contexts.StopLossContext.PipsValue = data.StopLossPips;
            contexts.StopLossContext.IsTrailing = data.IsStopLossTrailing;
            contexts.StopLossContext.IsGuaranteed = data.IsStopLossGuaranteed;
            if (data.StopLossTriggerMethod.HasValue)
            {
                contexts.StopLossContext.TriggerMethod = data.StopLossTriggerMethod.Value;
            }

            contexts.TakeProfitContext.IsEnabled = data.IsTakeProfitEnabled;
            contexts.TakeProfitContext.PipsValue = data.TakeProfitPips;
            if (data.StopLimitRange.HasValue)
            {
                contexts.StopLimitRangeContext.Value = data.StopLimitRange.Value;
            }
        }

        public void Clear()
        {
            // Tabs are disposed before the contexts they were built on.
            foreach (var tab in _tabs)
            {
                tab.Dispose();
            }

            _tabs = Array.Empty<INewOrderTabViewModel>();
            // The null-conditional call covers the state before the first SetUp and after an
            // earlier Clear.
            Contexts?.Dispose();
            Contexts = null;
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
