/*
 * Declares a factory that builds a price alerts list for one symbol name.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IChartPriceAlertListViewModelFactory
    {
        IPriceAlertsListViewModel Create(string symbolName);
    }
}
