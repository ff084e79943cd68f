/*
 * Mutable holder for what follows placing an order: an optional navigation action (null when
 * unset), a completion source for the CreateOrderResult, and a close-screen service.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class AfterPlaceOrderNavigationActionContext : IAfterPlaceOrderNavigationActionContext
    {
        public AfterPlaceOrderNavigationAction? Action { get; set; }
        public TaskCompletionSource<CreateOrderResult> TaskCompletionSource { get; set; }
        public ICloseScreenService CloseScreenService { get; set; }
    }
}
