/*
 * Contract for the order entry page: a tabbed page with an action button that can be warmed up and
 * navigated to with creation parameters, and that is marked
 * ICidConnectionIndependentPageViewModel. Its own member is the back button type.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderViewModel : ITabbedPageViewModel, IActionButtonOwner,
        IWarmUpViewModel<CreateOrderViewModelParameters>, IWarmUpViewModel,
        Services.Navigation.INavigatableViewModelWithParameter<CreateOrderViewModelParameters>, Services.Navigation.IInitializableViewModel,
        ICidConnectionIndependentPageViewModel
    {
        Services.Navigation.BackButtonType BackButtonType { get; }
    }
}
