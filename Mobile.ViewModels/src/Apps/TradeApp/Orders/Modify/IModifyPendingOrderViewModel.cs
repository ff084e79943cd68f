/*
 * Screen contract for modifying a pending order: navigated to with
 * ModifyPendingOrderViewModelParameters, initializable, validated and disposable. It exposes the
 * order and one child editor each for entry price, stop loss, take profit and expiry. It also
 * exposes size with description, daily change, toolbar items, a title, an analytic screen id, and
 * the Cancel and Modify commands. LimitRange is the only settable property; HasLimitRange is
 * read-only.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public interface IModifyPendingOrderViewModel : INavigatableViewModelWithParameter<ModifyPendingOrderViewModelParameters>, IInitializableViewModel, Mobile.ViewModels.Validation.IViewModelWithValidation, IDisposable
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        IDailyChangeValueSourceViewModel DailyChange { get; }
        decimal LimitRange { get; set; }
        bool HasLimitRange { get; }
        IMobileCommand CancelCommand { get; }
        IMobileCommand ModifyCommand { get; }
        IOrder Order { get; }
        IModifyOrderEntryPriceViewModel EntryPriceViewModel { get; }
        IModifyOrderStopLossViewModel StopLossViewModel { get; }
        IModifyOrderTakeProfitViewModel TakeProfitViewModel { get; }
        IModifyOrderExpiryViewModel ExpiryViewModel { get; }
        string Title { get; }
        string AnalyticScreenId { get; }
        IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
