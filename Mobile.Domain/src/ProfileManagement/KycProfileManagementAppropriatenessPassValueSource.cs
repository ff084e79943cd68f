/*
 * Main-thread value source that holds whether the current KYC profile passes the appropriateness
 * test. A change to the profile or to the test service's readiness invalidates the cached value,
 * and the next read recomputes it through TryPass. Dispose detaches both handlers.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.Domain.ProfileManagement
{
    [Export(InstanceKind.Singleton, new[] { typeof(IKycProfileManagementAppropriatenessPassValueSource) })]
    public class KycProfileManagementAppropriatenessPassValueSource : ValueSource<bool?>, IKycProfileManagementAppropriatenessPassValueSource
    {
        public KycProfileManagementAppropriatenessPassValueSource(
            IKycProfile kycProfile,
            IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService) : base (ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _kycProfile = kycProfile;
            _kycProfile.Updated += Invalidate;
            _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged += Invalidate;
        }
        
        protected override bool? CalculateValue()
        {
            // Null while the service is not ready, otherwise true or false; the score output is
            // not needed here and is discarded.
            return _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out var _);
        }

        // Releases the event handlers; until this runs, the profile and the service keep this
        // instance referenced through them.
        public void Dispose()
        {
            _kycProfile.Updated -= Invalidate;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= Invalidate;
        }

        private readonly IKycProfile _kycProfile;
        private readonly IKycProfileManagementAppropriatenessTestService _kycProfileManagementAppropriatenessTestService;
    }
}
