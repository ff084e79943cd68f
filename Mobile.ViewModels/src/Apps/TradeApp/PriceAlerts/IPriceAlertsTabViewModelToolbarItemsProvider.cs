/*
 * Narrows the generic tab toolbar items provider to price alerts tabs.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
