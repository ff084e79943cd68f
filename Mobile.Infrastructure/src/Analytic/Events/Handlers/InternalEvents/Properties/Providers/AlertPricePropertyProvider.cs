/*
 * Adds a "type" property describing which delivery channels the user's price-action alert uses. It
 * takes the first price-action notification from the alert repository and combines the alert's
 * email and push flags. Email is also treated as blocked when a logged-in user exists but has not
 * confirmed an email address.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IAlertPricePropertyProvider))]
    public class AlertPricePropertyProvider : IAlertPricePropertyProvider
    {
        private readonly ICIdEmailAlertRepository _alertRepository;
        private readonly ICIdLoggedInUserService _cIdMainConnectionStatusProvider;

        public AlertPricePropertyProvider(ICIdEmailAlertRepository alertRepository, ICIdLoggedInUserService cIdMainConnectionStatusProvider)
        {
            _alertRepository = alertRepository;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            var alert = _alertRepository.Notifications.FirstOrDefault(subscription => subscription.NotificationType == EmailAlertType.PriceActionAlert);

            var alertType = CalculateAlertType(alert);
            internalAnalyticEvent.AddOptionalProperty("type", alertType);
        }

        private string CalculateAlertType(ICIdEmailAlert alert)
        {
            // "popup" is the fallback: it is returned when no price-action alert exists, and also
            // when one exists with neither email nor push allowed.
            var alertType = "popup";

            if (alert == null)
            {
                return alertType;
            }

            var canSendEmail = CanSendEmail(alert);
            var canSendPush = CanSendPush(alert);

            // Example: email allowed and push allowed gives "all"; email blocked by an unconfirmed
            // address with push on gives "push".
            if (canSendEmail && canSendPush)
            {
                alertType = "all";
                return alertType;
            }

            if (canSendEmail)
            {
                alertType = "email";
            }
            else if (canSendPush)
            {
                alertType = "push";
            }

            return alertType;
        }

        private bool CanSendEmail(ICIdEmailAlert alert)
        {
            // When no user is logged in, the check is skipped and the alert's own SendEmail flag
            // decides.
            if (_cIdMainConnectionStatusProvider.LoggedInUser != null && !_cIdMainConnectionStatusProvider.LoggedInUser.IsEmailConfirmed)
            {
                return false;
            }

            return alert.SendEmail;
        }

        private static bool CanSendPush(ICIdEmailAlert alert)
        {
            return alert.SendPush;
        }
    }
}
