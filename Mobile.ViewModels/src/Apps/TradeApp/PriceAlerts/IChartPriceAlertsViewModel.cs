/*
 * Describes the chart's price alerts screen: it is opened with chart-specific parameters, supplies
 * a title, an action button and an analytic id, and leaves listing the alerts to a separate list
 * view model.
 */
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Navigated to with ChartPriceAlertsViewModelParameters; its alerts are shown through
    /// ListViewModel.
    /// </summary>
    public interface
        IChartPriceAlertsViewModel : INavigatableViewModelWithParameter<ChartPriceAlertsViewModelParameters>,
            ITitleProvider,
            IActionButtonOwner,
            IAnalyticIdProvider
    {
        IPriceAlertsListViewModel ListViewModel { get; }
    }
}
