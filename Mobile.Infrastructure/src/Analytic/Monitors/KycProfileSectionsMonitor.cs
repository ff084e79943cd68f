/*
 * On each filled KYC profile section, updates the analytics user profile with the first and last
 * name from the KYC repository and tracks a step event for the section type. The constructor
 * subscribes to SectionFilled and Dispose removes the subscription. Names missing from the profile
 * are sent as "unknown". A details section yields the step-1 event and a questionnaire section the
 * step-2 event. Any other section type gets only the name update.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;

namespace Mobile.Infrastructure.Analytic.Monitors
{
    [Export(typeof(IKycProfileSectionsMonitor))]
    public class KycProfileSectionsMonitor : IKycProfileSectionsMonitor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KycProfileSectionsMonitor));
        private readonly IAnalyticService _analyticService;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly ISectionFilledEventSource _sectionFilledEventSource;

        public KycProfileSectionsMonitor(ISectionFilledEventSource sectionFilledEventSource,
            IAnalyticService analyticService,
            IKycProfileRepository kycProfileRepository)
        {
            _sectionFilledEventSource = sectionFilledEventSource;
            _analyticService = analyticService;
            _kycProfileRepository = kycProfileRepository;

            _sectionFilledEventSource.SectionFilled += OnSectionFilled;
        }

        private void OnSectionFilled(IKycProfileSectionViewModel sectionViewModel)
        {
            // A repository that is not ready is only logged; the handler still goes on to read
            // KycProfile below.
            if (!_kycProfileRepository.IsReady)
            {
                _logger.DevError("IKycProfileRepository is not ready");
            }

            var kycProfile = _kycProfileRepository.KycProfile;
            var firstName = kycProfile.FirstName ?? "unknown";
            var lastName = kycProfile.Surname ?? "unknown";

            // The "$"-prefixed keys are passed unchanged as profile property names for Identify.
            _analyticService.Identify(new Dictionary<string, object>
                {{"$first_name", firstName}, {"$last_name", lastName}});

            switch (sectionViewModel)
            {
                case IDetailsSectionViewModel _:
                    _analyticService.Track(new KycStep1FilledAnalyticEvent());
                    break;
                case IQuestionnaireSectionViewModel _:
                    _analyticService.Track(new KycStep2FilledAnalyticEvent());
                    break;
            }
        }

        public void Dispose()
        {
            _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
        }
    }
}
