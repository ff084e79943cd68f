/*
 * Holds the values a caller supplies when opening the create-order screen, adding order details,
 * entry-point flags and a completion source for the outcome to the tabbed init parameters.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

public class CreateOrderViewModelParameters : TabbedViewModelInitParameters<CreateOrderTabKind>
{
    /// <summary>
    /// Defaults to the Market tab and a Cancel back button; an object initializer runs after this
    /// constructor, so callers can override either value.
    /// </summary>
    public CreateOrderViewModelParameters()
    {
        DesiredTabKind = CreateOrderTabKind.Market;
        BackButton = BackButtonType.Cancel;
    }
    
    public TradeSide TradeSide { get; init; }
    /// <summary>
    /// Unlike the other properties here, this one has a setter, so it can change after
    /// construction.
    /// </summary>
    public string SymbolName { get; set; }
    public AfterPlaceOrderNavigationAction? AfterPlaceOrderNavigationAction { get; init; }
    public decimal? EntryPrice { get; init; }
    public Size Size { get; init; }
    public bool IsOpenedFromFullScreenChart { get; init; }
    public CreateOrderData? CreateOrderData { get; init; }
    /// <summary>
    /// Whoever holds this source's Task can await the CreateOrderResult.
    /// </summary>
    public TaskCompletionSource<CreateOrderResult> TaskCompletionSource { get; init; }
    public BackButtonType BackButton { get; init; }
    public bool IsSignalLink { get; init; }
    public bool IsInvalidSignalLink { get; init; }
}
