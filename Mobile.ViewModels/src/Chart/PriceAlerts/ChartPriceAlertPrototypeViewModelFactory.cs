/*
 * Container-registered factory for ChartPriceAlertPrototypeViewModel. It keeps the alert service,
 * cancellation token factory, condition and price value source factories, navigation service and
 * alerts view model factory it receives once. It combines them with the prototype and panel
 * context passed to each Create call.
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
    [Export(InstanceKind.PerDependency, typeof(IChartPriceAlertPrototypeViewModelFactory))]
    public class ChartPriceAlertPrototypeViewModelFactory: IChartPriceAlertPrototypeViewModelFactory
    {
        public ChartPriceAlertPrototypeViewModelFactory(IPriceAlertService priceAlertService, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IAlertConditionValueSourceFactory alertConditionValueSourceFactory,
            IFactory<IPriceAlert, IAlertPriceValueSource> alertPriceValueSourceFactory, INavigationService navigationService, IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory, ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope)
        {
            _navigationService = navigationService;
            _chartPriceAlertsViewModelFactory = chartPriceAlertsViewModelFactory;
            _priceAlertService = priceAlertService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _alertPriceValueSourceFactory = alertPriceValueSourceFactory;
            _alertConditionValueSourceFactory = alertConditionValueSourceFactory;
        }

        /// <summary>
        /// Every call builds a new view model for the given prototype and panel context. The six
        /// stored dependencies are shared by all view models this factory creates. The return type
        /// is IChartPriceAlertViewModel, so callers handle a prototype like any other chart price
        /// alert view model.
        /// </summary>
        public IChartPriceAlertViewModel Create(IPriceAlertPrototype priceAlertPrototype, IPanelContext panelContext)
        {
            return new ChartPriceAlertPrototypeViewModel(priceAlertPrototype, panelContext, _priceAlertService, _alertConditionValueSourceFactory, 
                _alertPriceValueSourceFactory, _privateCancellationTokenFactory, _navigationService, _chartPriceAlertsViewModelFactory);
        }
        
        private readonly IAlertConditionValueSourceFactory _alertConditionValueSourceFactory;
        private readonly IFactory<IPriceAlert, IAlertPriceValueSource> _alertPriceValueSourceFactory;
        private readonly IFactory<IChartPriceAlertsViewModel> _chartPriceAlertsViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IPriceAlertService _priceAlertService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
    }
}
