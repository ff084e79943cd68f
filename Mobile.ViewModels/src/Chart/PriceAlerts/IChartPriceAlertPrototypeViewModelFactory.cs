/*
 * Builds a chart price alert view model from an alert prototype, where the other factory takes an
 * IPriceAlert, within one panel context.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertPrototypeViewModelFactory
    {
        IChartPriceAlertViewModel Create(
            IPriceAlertPrototype priceAlertPrototype,
            IPanelContext panelContext);
    }
}
