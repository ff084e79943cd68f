/*
 * Settable holder of an optional navigation action to run after an order is placed, a completion
 * source for the order result, and a screen-closing service.
 */
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface IAfterPlaceOrderNavigationActionContext
    {
        AfterPlaceOrderNavigationAction? Action { get; set; }
        TaskCompletionSource<CreateOrderResult> TaskCompletionSource { get; set; }
        ICloseScreenService CloseScreenService { get; set; }
    }
}
