/*
 * Creates chart price-alert view models. Services that never change are stored once in this
 * singleton and handed, together with the per-call alert and panel context, to each new instance.
 * A view model returned by Create subscribes to its alert, its price and condition sources and the
 * shared chart context, so whoever calls Create owns it and must dispose it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// One shared instance serves every chart panel. Each view model gets the same service,
    /// navigation and factory instances.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartPriceAlertViewModelFactory))]
    public class ChartPriceAlertViewModelFactory : IChartPriceAlertViewModelFactory
    {
        private readonly IAlertConditionValueSourceFactory _alertConditionValueSourceFactory;
        private readonly IFactory<IPriceAlert, IAlertPriceValueSource> _alertPriceValueSourceFactory;
        private readonly IFactory<IChartPriceAlertsViewModel> _chartPriceAlertsViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IPriceAlertService _priceAlertService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        /// <summary>
        /// Only the services needed by ChartPriceAlertViewModel are kept in fields; the symbol
        /// context factory parameter is not stored.
        /// </summary>
        public ChartPriceAlertViewModelFactory(IPriceAlertService priceAlertService, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                               IAlertConditionValueSourceFactory alertConditionValueSourceFactory,
                                               IFactory<IPriceAlert, IAlertPriceValueSource> alertPriceValueSourceFactory,
                                               INavigationService navigationService, IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory,
                                               ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope)
        {
            _priceAlertService = priceAlertService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _alertPriceValueSourceFactory = alertPriceValueSourceFactory;
            _chartPriceAlertsViewModelFactory = chartPriceAlertsViewModelFactory;
            _navigationService = navigationService;
            _alertConditionValueSourceFactory = alertConditionValueSourceFactory;
        }


        /// <summary>
        /// Each alert shown on a panel needs its own view model. Calling Create twice for the same
        /// alert gives two independent instances, each with its own subscriptions.
        /// </summary>
        public IChartPriceAlertViewModel Create(IPriceAlert priceAlert, IPanelContext panelContext)
        {
            return new ChartPriceAlertViewModel(priceAlert, panelContext, _priceAlertService, _alertConditionValueSourceFactory,
                                                _alertPriceValueSourceFactory, _privateCancellationTokenFactory, _navigationService,
                                                _chartPriceAlertsViewModelFactory);
        }
    }
}
