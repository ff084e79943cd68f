/*
 * Turns price-alert triggers from the alerts repository into dialogs. The constructor subscribes
 * to the repository's trigger event. Each trigger that is non-null and flagged to be shown is
 * formatted into a title and a message and passed to the dialog service. Dispose removes the
 * subscription.
 */
using System;
using Core.Container.Attributes;
using Core.Mapper.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Monitors
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IPriceAlertsPopupService))]
    public class PriceAlertsPopupService : IPriceAlertsPopupService
    {
        private readonly ICIdPriceAlertsRepository _alertsRepository;
        private readonly IDialogService _dialogService;

        public PriceAlertsPopupService(ICIdPriceAlertsRepository alertsRepository, IDialogService dialogService)
        {
            _dialogService = dialogService;
            _alertsRepository = alertsRepository;
            // Subscribing here means alerts start appearing as soon as the single application-wide
            // instance is built; Dispose must remove this same handler.
            _alertsRepository.PriceAlertTriggered += OnPriceAlertTriggered;
        }

        private void OnPriceAlertTriggered(IPriceAlert priceAlert)
        {
            if (priceAlert == null || !priceAlert.ShowAlert)
            {
                return;
            }

            var title = string.Format(MobileStrings.TriggeredPriceAlertNotification_PriceAlertFor_0, priceAlert.SymbolName);
            var mainMessage = string.Format(MobileStrings.TriggeredPriceAlertNotification_0_is_1_2, priceAlert.QuoteType, priceAlert.ConditionType.ToChar(), priceAlert.Price);
            // Blank or whitespace-only alert text adds nothing; any other text is appended on a
            // new line below the main message.
            var userMessage = string.IsNullOrWhiteSpace(priceAlert.AlertMessage) ? string.Empty : Environment.NewLine + priceAlert.AlertMessage;
            var message = mainMessage + userMessage;

            _dialogService.ShowPriceAlertAsync(title, message);
        }

        #region IDisposable

        public void Dispose()
        {
            _alertsRepository.PriceAlertTriggered -= OnPriceAlertTriggered;
        }

        #endregion
    }
}
