/*
 * Reacts to the connection status provider's LoggedIn event and sends the analytics event with the
 * current broker's plant and simplified name through the base class's LogEvent.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;

    /// <summary>
    /// Logs "pellaRoCreated" once per login that reports a newly created account; logins to existing
    /// accounts are ignored. Dispose must be called to detach from the status provider.
    /// </summary>
    public class PellaRoCreatedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// Kept here as well because the base class holds its reference privately, and this class
        /// needs the provider to subscribe and unsubscribe.
        /// </summary>
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public PellaRoCreatedCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            // Stays subscribed for the object's lifetime, and each LoggedIn raise is checked on
            // its own.
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
        }

        private void OnLoggedIn(CIdLoggedInEventArgs authEventArgs)
        {
            // Only the newly created flag of the event arguments is used here. The user id sent
            // with the event comes from the provider, read in the base class.
            if (!authEventArgs.IsNewlyCreated)
            {
                return;
            }

            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            LogEvent("pellaRoCreated", eventData);
        }

        public void Dispose()
        {
            // Detaching stops further events. The base class still holds the same provider
            // instance for reading the user id.
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
        }
    }
}
