/*
 * Declares a factory for the price alerts list that, unlike the chart variant, takes no symbol
 * name.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertListViewModelFactory
    {
        public IPriceAlertsListViewModel Create();
    }
}
