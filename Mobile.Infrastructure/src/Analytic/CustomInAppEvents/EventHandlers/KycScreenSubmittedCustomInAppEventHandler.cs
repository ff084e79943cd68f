/*
 * Logs "kycSubmitted", with the current broker's plant and simplified name, every time the KYC
 * submitted event source is raised. The subscription made in the constructor lasts until Dispose.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.Services.Analytic.Events;

    public class KycScreenSubmittedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IKycScreenSubmittedEventSource _kycScreenSubmittedEventSource;

        public KycScreenSubmittedCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IKycScreenSubmittedEventSource kycScreenSubmittedEventSource,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _kycScreenSubmittedEventSource = kycScreenSubmittedEventSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            _kycScreenSubmittedEventSource.Raised += OnKycScreenSubmitted;
        }

        private void OnKycScreenSubmitted()
        {
            // Broker configuration is read at the moment of submission, so a broker change between
            // events shows up in the data.
            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            // The base class adds the user id, or "unknown" when no user is logged in, before
            // handing the event to the log service.
            LogEvent("kycSubmitted", eventData);
        }

        public void Dispose()
        {
            _kycScreenSubmittedEventSource.Raised -= OnKycScreenSubmitted;
        }
    }
}
