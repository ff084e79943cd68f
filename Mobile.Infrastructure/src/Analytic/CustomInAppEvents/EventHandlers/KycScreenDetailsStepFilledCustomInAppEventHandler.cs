/*
 * Logs "kycStep1", with the current broker's plant and simplified name, each time the filled KYC
 * section is a details section; other sections are ignored. The handler subscribes in the
 * constructor and detaches in Dispose.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.Kyc.Sections;
    using Mobile.ViewModels.Kyc.Sections.Details;

    public class KycScreenDetailsStepFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ISectionFilledEventSource _sectionFilledEventSource;

        public KycScreenDetailsStepFilledCustomInAppEventHandler(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            ISectionFilledEventSource sectionFilledEventSource,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(logEventService, cIdMainConnectionStatusProvider)
        {
            _sectionFilledEventSource = sectionFilledEventSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            _sectionFilledEventSource.SectionFilled += OnSectionFilled;
        }

        private void OnSectionFilled(IKycProfileSectionViewModel sectionViewModel)
        {
            // The source reports every filled section, so this type check is what limits the event
            // to the details step. The questionnaire step is logged by a sibling handler as
            // "kycStep2".
            if (sectionViewModel is not IDetailsSectionViewModel)
            {
                return;
            }

            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            // The base class adds the user id to this data before sending it. Filling the details
            // section again logs again.
            LogEvent("kycStep1", eventData);
        }

        public void Dispose()
        {
            _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
        }
    }
}
