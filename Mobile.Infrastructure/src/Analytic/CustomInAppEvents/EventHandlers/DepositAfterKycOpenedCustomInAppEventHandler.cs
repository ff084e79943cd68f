/*
 * Logs "depositAfterKycOpened", with the current broker's plant and simplified name, for the first
 * deposit screen opening that follows a KYC screen opening. Opening KYC arms a one-shot deposit
 * handler, and that handler disarms itself before logging. So repeated KYC openings still give one
 * event, and a deposit opening with no KYC opening before it gives none.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.Services.Analytic.Events;

    public class DepositAfterKycOpenedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IDepositScreenOpenEventSource _depositScreenOpenEventSource;
        private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;

        public DepositAfterKycOpenedCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IKycScreenOpenEventSource kycScreenOpenEventSource,
            IDepositScreenOpenEventSource depositScreenOpenEventSource,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _kycScreenOpenEventSource = kycScreenOpenEventSource;
            _depositScreenOpenEventSource = depositScreenOpenEventSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            _kycScreenOpenEventSource.Raised += OnKycScreenOpened;
        }

        private void OnKycScreenOpened()
        {
            // Removing before adding keeps at most one subscription, so opening KYC twice before a
            // deposit does not log twice.
            _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;
            _depositScreenOpenEventSource.Raised += OnDepositScreenOpened;
        }

        private void OnDepositScreenOpened()
        {
            // Unsubscribes first, so later deposit openings are ignored until the KYC screen is
            // opened again.
            _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;

            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            LogEvent("depositAfterKycOpened", eventData);
        }

        public void Dispose()
        {
            // Also drops a deposit subscription that is still armed from an earlier KYC opening.
            _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;
            _kycScreenOpenEventSource.Raised -= OnKycScreenOpened;
        }
    }
}
