/*
 * Orders tab limited to the symbol held by the symbol context. The base filter keeps orders whose
 * symbol name matches the context's current symbol and drops StopLossTakeProfit orders, and new
 * limit orders take their parameters from the same context. The filter reads symbolContext.Value
 * each time it runs, so a symbol switch shows up only when ValueChanged triggers
 * FilteredOrders.Refresh.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(InstanceKind.Singleton, typeof(ISymbolOrdersTabViewModel), typeof(SymbolOrdersTabViewModel))]
    public class SymbolOrdersTabViewModel: OrdersTabViewModelBase, ISymbolOrdersTabViewModel
    {
        [NotNull]
        private readonly ISymbolContext _symbolContext;

        public SymbolOrdersTabViewModel([NotNull] ISymbolContext symbolContext,
            [NotNull] IPendingOrderRepository pendingOrderRepository,
            [NotNull] Services.Dialogs.IDialogService dialogService,
            [NotNull] ICancelPendingOrdersService cancelPendingOrdersService,
            [NotNull] IFactory<Domain.Repositories.ILoadingStatusProvider, ViewModels.Controls.Progress.ILoadingStatusViewModel> loadingStatusViewModelFactory,
            [NotNull] IFactory<IOrder, IOrderViewModel> viewModelFactory,
            [NotNull] IViewModelCollectionFactory viewModelCollectionFactory,
            [NotNull] IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            [NotNull] ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            [NotNull] IFactory<ISymbolOrdersTabViewModelToolbarItemsProvider> symbolOrdersTabViewModelToolbarItemsProvider)
            : base(new RepositoryItemsRelayFilter<IOrder>(o => o.SymbolName == symbolContext.Value.Name
                && o.OrderType != OrderType.StopLossTakeProfit),
                new CreateLimitOrderParametersFromSymbolContextFactory(symbolContext), pendingOrderRepository,
                dialogService, cancelPendingOrdersService, loadingStatusViewModelFactory, viewModelFactory,
                viewModelCollectionFactory, filteredRepositoryItemsCollectionFactory, createOrderActionButtonCommandFactory,
                symbolOrdersTabViewModelToolbarItemsProvider)
        {
            _symbolContext = symbolContext;
            // Subscribed after the base constructor has run, because FilteredOrders is created
            // there.
            _symbolContext.ValueChanged += SymbolContextOnUpdated;
        }

        /// <summary>
        /// Re-runs the filter against the new symbol name. Switching the context from one symbol to
        /// another drops the first symbol's orders from the list and brings in the second's.
        /// </summary>
        private void SymbolContextOnUpdated() => FilteredOrders.Refresh();

        public override void Dispose()
        {
            // Unsubscribes before base disposal, so a symbol change during teardown cannot refresh
            // an already disposed collection.
            _symbolContext.ValueChanged -= SymbolContextOnUpdated;
            base.Dispose();
        }
    }
}
