/*
 * Android view model for one email alert. It hands all its dependencies to the shared email alert
 * base class, with the daily equity string supplied as a title delegate. After each update from
 * the UI, it asks a notification service to show a notification when push notifications are
 * enabled.
 */
using Core.Container;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class DailyAccountStatusAlertViewModel : EmailAlertViewModel, IDailyAccountStatusAlertViewModel
    {
        /// <summary>
        /// Used only after a UI update; it is not passed to the base class.
        /// </summary>
        private readonly IDailyAccountStatusAlertNotificationService _dailyAccountStatusAlertNotificationService;

        /// <summary>
        /// The title goes to the base as a delegate rather than a string, so the localized text is
        /// read from LocalizedStrings each time the delegate is called instead of being fixed at
        /// construction.
        /// </summary>
        public DailyAccountStatusAlertViewModel(
            ICurrentCultureService currentCultureService,
            ICIdEmailAlert alert,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
            IBuildConfiguration buildConfiguration,
            IDailyAccountStatusAlertNotificationService dailyAccountStatusAlertNotificationService)
            : base(
                currentCultureService,
                alert,
                singularAsyncOperationFactory,
                cIdEmailAlertRepository,
                cIdLoggedInUserService,
                sendEmailValueSourceFactory,
                currentAccountIsSharedWithMeValueSourceFactory,
                buildConfiguration,
                () => LocalizedStrings.MobileStrings.DailyEquityTitle)
        {
            _dailyAccountStatusAlertNotificationService = dailyAccountStatusAlertNotificationService;
        }

        protected override void OnUpdatedFromUI()
        {
            // The base update runs first, so the check below sees whatever state the base leaves
            // after handling the change.
            base.OnUpdatedFromUI();

            // When push notifications are off, only the base handling happens and nothing is
            // shown.
            if (IsPushNotificationsEnabled)
            {
                _dailyAccountStatusAlertNotificationService.Show();
            }
        }
    }
}
