/*
 * Builds a chart price alert view model for one IPriceAlert in one panel context.
 */
using Mobile.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertViewModelFactory
    {
        IChartPriceAlertViewModel Create(IPriceAlert priceAlert, IPanelContext panelContext);
    }
}
