/*
 * Logs "kycOpened", with the current broker's plant and simplified name, each time the KYC screen
 * open event source is raised. This lasts from construction until Dispose detaches the handler.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.Services.Analytic.Events;

    public class KycScreenOpenCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;

        public KycScreenOpenCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IKycScreenOpenEventSource kycScreenOpenEventSource,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _kycScreenOpenEventSource = kycScreenOpenEventSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            // DepositAfterKycOpenedCustomInAppEventHandler subscribes to the same source
            // independently. One opening therefore produces this event and also arms that handler.
            _kycScreenOpenEventSource.Raised += OnKycScreenOpened;
        }

        private void OnKycScreenOpened()
        {
            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            // Nothing is deduplicated: every raise, including repeated openings, logs again, with
            // the user id added by the base class.
            LogEvent("kycOpened", eventData);
        }

        public void Dispose()
        {
            _kycScreenOpenEventSource.Raised -= OnKycScreenOpened;
        }
    }
}
