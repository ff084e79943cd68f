/*
 * Parameters for opening the modify screen: the target order id and where the screen was opened
 * from.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public class ModifyPendingOrderViewModelParameters
    {
        public long OrderId { get; set; }
        public bool IsOpenedFromFullScreenChart { get; set; }
    }
}
