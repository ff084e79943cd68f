/*
 * Translates login-session events from the main connection status provider into analytics calls.
 * On login, the handler tracks an authorization event and identifies the analytics user by the
 * profile's user id as a string. It then tracks a login event carrying the channel, registration
 * date and status, and for a newly created account a creation event comes first. Sign-out and
 * connection loss both reset the analytics service. Subclasses supply only the creation event, and
 * Dispose removes all three subscriptions.
 */
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Account;
using Mobile.Domain.Analytic.Events.Pellaro;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    public abstract class AnalyticIdentificationMonitorBase : IAnalyticIdentificationMonitor
    {
        private readonly IAnalyticsAuthenticationChannelTranslator _analyticsAuthenticationChannelTranslator;
        private readonly IAnalyticService _analyticService;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        protected AnalyticIdentificationMonitorBase(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAnalyticService analyticService,
            IAnalyticsAuthenticationChannelTranslator analyticsAuthenticationChannelTranslator)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _analyticService = analyticService;
            _analyticsAuthenticationChannelTranslator = analyticsAuthenticationChannelTranslator;

            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut += OnSignedOut;
            _cIdMainConnectionStatusProvider.ConnectionLost += OnConnectionLost;
        }

        /// <summary>
        /// Called only from OnLoggedIn when the login reports a newly created account; it receives
        /// the same user id string and channel that go into the login event.
        /// </summary>
        protected abstract PellaroCreatedAnalyticEvent CreatePellaroCreatedEvent(string userIdAsString, string channel);

        private void OnLoggedIn(CIdLoggedInEventArgs eventArgs)
        {
            var userProfile = eventArgs.UserProfile;
            var userIdAsString = userProfile.UserId.ToString();
            _analyticService.Track(new WasAuthorizedAnalyticEvent());
            // The authorization event is tracked before Identify is called, while the creation and
            // login events are tracked after it.
            _analyticService.Identify(userIdAsString);

            var channel = _analyticsAuthenticationChannelTranslator.FromLoginMethod(eventArgs.LoginMethod);
            var isPellaroNewlyCreated = eventArgs.IsNewlyCreated;
            var cidStatus = userProfile.PellaRoStatus.ToString();

            // For a new account two events are sent for one login: creation first, then the login
            // event.
            if (isPellaroNewlyCreated)
                _analyticService.Track(CreatePellaroCreatedEvent(userIdAsString, channel));

            _analyticService.Track(new LoggedInAnalyticEvent(userIdAsString,
                channel,
                userProfile.RegistrationDateInUtc,
                cidStatus));
        }

        private void OnSignedOut()
        {
            _analyticService.Reset();
        }

        private void OnConnectionLost()
        {
            _analyticService.Reset();
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut -= OnSignedOut;
            _cIdMainConnectionStatusProvider.ConnectionLost -= OnConnectionLost;
        }
    }
}
