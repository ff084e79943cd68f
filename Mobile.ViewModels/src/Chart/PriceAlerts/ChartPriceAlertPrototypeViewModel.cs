/*
 * Chart price alert view model for an alert prototype. It adds nothing to the service. Instead,
 * each scroll rounds the new y price and pushes it, with the current ConditionType, into the
 * prototype.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public class ChartPriceAlertPrototypeViewModel : ChartPriceAlertViewModel
    {
        public ChartPriceAlertPrototypeViewModel(IPriceAlertPrototype priceAlertPrototype, IPanelContext panelContext, IPriceAlertService priceAlertService, IAlertConditionValueSourceFactory alertConditionValueSourceFactory,
            IFactory<IPriceAlert, IAlertPriceValueSource> alertPriceValueSourceFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory, INavigationService navigationService, IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory)
            : base(priceAlertPrototype, panelContext, priceAlertService, alertConditionValueSourceFactory, alertPriceValueSourceFactory, privateCancellationTokenFactory, navigationService, chartPriceAlertsViewModelFactory)
        {
            _priceAlertPrototype = priceAlertPrototype;
        }

        /// <summary>
        /// Left empty, so the base class's update path makes no service call for a prototype.
        /// </summary>
        protected override void UpdatePriceAlert(decimal newPrice, ConditionType conditionType)
        {
        }

        public override void Scroll(double yPrice)
        {
            base.Scroll(yPrice);
            var newPrice = RoundPrice(yPrice);
            // When RoundPrice returns null the prototype keeps its previous price.
            if (newPrice == null)
            {
                return;
            }

            _priceAlertPrototype.Update(newPrice.Value, ConditionType);
        }

        private readonly IPriceAlertPrototype _priceAlertPrototype;
    }
}
