/*
 * Contract for the orders tab. It holds a UI-thread collection of order rows, a cancel-all command
 * with its visibility flag, a loading status view model, an order count and an empty-list flag,
 * along with a title and badge and an action button.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IOrdersTabViewModel : ITabViewModel, IActionButtonOwner, ITitleAndBadgeProvider, IDisposable
    {
        UIThreadCollection<IOrderViewModel> Items { get; }
        IMobileCommand CancelAllCommand { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        int OrdersCount { get; }
        bool IsCancelAllVisible { get; }
        bool IsListEmpty { get; }
    }
}
