/*
 * Keeps the status source tied to the KYC profile repository's current profile. When the
 * repository's readiness changes, the source moves its Updated subscription to the profile that is
 * current (none while the repository is not ready) and then invalidates its value. Dispose unhooks
 * both the repository and the profile before the base dispose runs.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using global::Mobile.Domain.CId.ProfileManagement;

    public partial class ProfileStatusValueSource
    {
        /// <summary>
        /// Holds the profile whose Updated event is hooked to Invalidate, or null when none is, so
        /// the handler can later be removed from that same instance.
        /// </summary>
        private IKycProfile _subscribedProfile;

        private void KycProfileRepositoryOnIsReadyChanged()
        {
            SubscribeToProfileUpdatesIfNeeded();
            Invalidate();
        }

        /// <summary>
        /// Once the repository is ready, follows updates of its profile so a status change is
        /// picked up.
        /// </summary>
        private void SubscribeToProfileUpdatesIfNeeded()
        {
            var profile = _kycProfileRepository.IsReady ? _kycProfileRepository.KycProfile : null;
            // When the instance is the same, including the case where both are null, the existing
            // subscription is already correct, so nothing is re-hooked and the handler is never
            // added twice.
            if (ReferenceEquals(profile, _subscribedProfile))
            {
                return;
            }

            // The old profile is unhooked first, so a replaced profile no longer triggers
            // Invalidate.
            UnsubscribeFromProfileUpdates();
            _subscribedProfile = profile;
            if (_subscribedProfile != null)
            {
                _subscribedProfile.Updated += Invalidate;
            }
        }

        private void UnsubscribeFromProfileUpdates()
        {
            if (_subscribedProfile != null)
            {
                _subscribedProfile.Updated -= Invalidate;
                _subscribedProfile = null;
            }
        }

        public override void Dispose()
        {
            _kycProfileRepository.IsReadyChanged -= KycProfileRepositoryOnIsReadyChanged;
            UnsubscribeFromProfileUpdates();
            base.Dispose();
        }
    }
}
