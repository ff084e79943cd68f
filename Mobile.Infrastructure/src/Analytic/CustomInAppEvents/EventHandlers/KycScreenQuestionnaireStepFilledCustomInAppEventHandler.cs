/*
 * Logs "kycStep2", with the current broker's plant and simplified name, whenever the filled KYC
 * section is a questionnaire section, ignoring all other sections. It listens to the same
 * section-filled source as the details handler. Each handler filters by section type, and this one
 * detaches in Dispose.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System;
    using System.Collections.Generic;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.Kyc.Sections;
    using Mobile.ViewModels.Kyc.Sections.Questionnaire;

    public class KycScreenQuestionnaireStepFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ISectionFilledEventSource _sectionFilledEventSource;

        public KycScreenQuestionnaireStepFilledCustomInAppEventHandler(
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
            // The type test on the reported view model selects the step. A details section returns
            // here and is counted by the "kycStep1" handler instead.
            if (sectionViewModel is not IQuestionnaireSectionViewModel)
            {
                return;
            }

            var eventData = new Dictionary<string, string>()
            {
                { "plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId },
                { "brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName }
            };

            // Sent on every questionnaire fill, so filling that section again logs again. The base
            // class adds the user id.
            LogEvent("kycStep2", eventData);
        }

        public void Dispose()
        {
            _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
        }
    }
}
