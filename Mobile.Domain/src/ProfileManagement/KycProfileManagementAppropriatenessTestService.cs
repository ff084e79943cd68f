/*
 * Decides whether a KYC profile passes the appropriateness test and reports its score. It reads
 * the on/off switch from the per-country KYC settings and takes the score from the risk scoring
 * provider. It gives no verdict until the base readiness, which is built on the settings provider,
 * reports ready.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ProfileManagement;
using Core.Tools.Threading.Asserts;

namespace Mobile.Domain.ProfileManagement
{
    [Export(InstanceKind.Singleton, new[] { typeof(IKycProfileManagementAppropriatenessTestService) })]
    public class KycProfileManagementAppropriatenessTestService : ReadyStatusWrapper, IKycProfileManagementAppropriatenessTestService
    {
        public KycProfileManagementAppropriatenessTestService(
            IKycProfileManagementRiskScoringProvider scoringProvider,
            IKycSettingsProvider kycSettingsProvider) : base(kycSettingsProvider)
        {
            ThreadAssert.IsMain();
            _scoringProvider = scoringProvider;
            _kycSettingsProvider = kycSettingsProvider;
        }

        public bool? TryPass(IKycProfile kycProfile, out int score)
        {
            ThreadAssert.IsMain();
            // Set first so the out value is assigned on every path, including the not-ready
            // return.
            score = 0;
            if (!IsReady)
            {
                return null;
            }

            if (!_kycSettingsProvider.Settings.KycPerCountrySettingsSection.IsAppropriatenessTestPassedEnabled)
            {
                // With the test disabled, every profile passes with the full score.
                score = 100;
                return true;
            }
            
            score = _scoringProvider.CalculateScore(kycProfile);
            // The comparison is strict: a score of 30 fails and 31 passes.
            return score > 30;
        }
        
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IKycProfileManagementRiskScoringProvider _scoringProvider;
    }
}
