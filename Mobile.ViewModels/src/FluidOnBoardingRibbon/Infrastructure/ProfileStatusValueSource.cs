/*
 * Exposes the KYC profile status, or null while the KYC profile repository is not ready. The
 * constructor subscribes to readiness changes and calls SubscribeToProfileUpdatesIfNeeded.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using global::Mobile.Domain.CId.ProfileManagement;
    using global::Mobile.Domain.ProfileManagement.Enums;
    using global::Mobile.Domain.ValueSources;

    [Export(InstanceKind.Isolated, typeof(IProfileStatusValueSource))]
    public partial class ProfileStatusValueSource : ValueSourcePerDependency<Status?>, IProfileStatusValueSource
    {
        private readonly IKycProfileRepository _kycProfileRepository;

        public ProfileStatusValueSource(IKycProfileRepository kycProfileRepository)
        {
            _kycProfileRepository = kycProfileRepository;
            _kycProfileRepository.IsReadyChanged += KycProfileRepositoryOnIsReadyChanged;
            
            SubscribeToProfileUpdatesIfNeeded();
        }

        protected override Status? CalculateValue()
        {
            // The readiness check comes first, so KycProfile is never read before the repository
            // is ready.
            return !_kycProfileRepository.IsReady ? null : _kycProfileRepository.KycProfile.Status;
        }
    }
}
