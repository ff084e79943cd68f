/*
 * Orders tab view model that tailors the shared orders tab base with two fixed choices. The first
 * is a filter that hides StopOut orders. The second is a create-limit-order parameters factory
 * with no symbol specified. Every other dependency is passed through unchanged to
 * OrdersTabViewModelBase. It is registered per dependency, so each resolution yields a new
 * instance. It is exported both as IMainOrdersTabViewModel and as its concrete type.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(
        InstanceKind.PerDependency,
        exportedTypes: new[] {typeof(IMainOrdersTabViewModel), typeof(MainOrdersTabViewModel)})]
    [SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Global")]
    public class MainOrdersTabViewModel : OrdersTabViewModelBase, IMainOrdersTabViewModel
    {
        // The filter keeps any order whose OrderType is not StopOut: a pending limit order is
        // listed, a StopOut order is not. Both the filter and the parameters factory are created
        // here for each instance instead of being injected, so callers cannot swap them.
        public MainOrdersTabViewModel(
            IPendingOrderRepository pendingOrderRepository,
            IDialogService dialogService,
            ICancelPendingOrdersService cancelPendingOrdersService,
            IFactory<ILoadingStatusProvider, ViewModels.Controls.Progress.ILoadingStatusViewModel>
                loadingStatusViewModelFactory,
            IFactory<IOrder, IOrderViewModel> viewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IFactory<IMainOrdersTabViewModelToolbarItemsProvider> ordersTabViewModelToolbarItemsProvider)
            : base(
                new RepositoryItemsRelayFilter<IOrder>(order => order.OrderType != OrderType.StopOut),
                new NotSpecifiedSymbolCreateLimitOrderParametersFactory(), pendingOrderRepository, dialogService,
                cancelPendingOrdersService,
                loadingStatusViewModelFactory, viewModelFactory, viewModelCollectionFactory,
                filteredRepositoryItemsCollectionFactory, createOrderActionButtonCommandFactory,
                ordersTabViewModelToolbarItemsProvider)
        {
        }
    }
}
