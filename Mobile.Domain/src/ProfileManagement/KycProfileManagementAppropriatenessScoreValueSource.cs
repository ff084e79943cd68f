/*
 * Main-thread value source that holds the appropriateness score of the current KYC profile. It is
 * invalidated when the profile updates or the test service's readiness changes, and the score is
 * recomputed on the next read. Dispose removes both subscriptions.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.Domain.ProfileManagement
{
    [Export(InstanceKind.Singleton, new[] { typeof(IKycProfileManagementAppropriatenessScoreValueSource) })]
    public class KycProfileManagementAppropriatenessScoreValueSource : ValueSource<int?>, IKycProfileManagementAppropriatenessScoreValueSource
    {
        public KycProfileManagementAppropriatenessScoreValueSource(
            IKycProfile kycProfile,
            IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService) :base (ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _kycProfile = kycProfile;
            _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
            _kycProfile.Updated += Invalidate;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged += Invalidate;
        }
        
        protected override int? CalculateValue()
        {
            // TryPass reports a score of 0 when not ready, so this check keeps the score as null
            // ("not yet known") instead of a zero that looks real.
            if (_kycProfileManagementAppropriatenessTestService.IsNotReady())
            {
                return null;
            }
            // The pass flag is ignored; the score is 100 when the test is switched off in
            // settings, otherwise the summed risk score.
            _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out var score);
            return score;
        }

        public void Dispose()
        {
            _kycProfile.Updated -= Invalidate;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= Invalidate;
        }

        private readonly IKycProfile _kycProfile;
        private readonly IKycProfileManagementAppropriatenessTestService _kycProfileManagementAppropriatenessTestService;
    }
}
