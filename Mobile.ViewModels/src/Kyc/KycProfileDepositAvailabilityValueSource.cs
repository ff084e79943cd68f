/*
 * Derives a three-state deposit availability from two dependencies, fluid onboarding availability
 * and the KYC profile status, and exposes it as a bool? value source. The constructor wires events
 * from both dependencies to Invalidate, and CalculateValue combines their current readings.
 */
using Core.Container.Attributes;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Settings;
using Mobile.Domain.Extensions;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc
{
    [Export(InstanceKind.Single, typeof(IKycProfileDepositAvailabilityValueSource))]
    public class KycProfileDepositAvailabilityValueSource : ValueSource<bool?>, IKycProfileDepositAvailabilityValueSource
    {
        private readonly IFluidOnBoardingAvailabilityValueSource _fluidOnBoardingAvailabilityValueSource;
        private readonly IKycProfileStatusProvider _kycProfile;

        public KycProfileDepositAvailabilityValueSource(IFluidOnBoardingAvailabilityValueSource fluidOnBoardingAvailabilityValueSource,
            IKycProfileStatusProvider kycProfile)
        {
            _fluidOnBoardingAvailabilityValueSource = fluidOnBoardingAvailabilityValueSource;
            _kycProfile = kycProfile;

            // Any of these three events (onboarding invalidation, a readiness change or a profile
            // change) calls Invalidate, so changes in either dependency reach this source.
            _fluidOnBoardingAvailabilityValueSource.Invalidated += Invalidate;
            _kycProfile.IsReadyChanged += Invalidate;
            _kycProfile.Changed += Invalidate;
        }

        /// <summary>
        /// Null means not yet known: onboarding availability is unset or the profile is not ready.
        /// </summary>
        protected override bool? CalculateValue()
        {
            var source = _fluidOnBoardingAvailabilityValueSource.Value;
            // An unset onboarding value yields null even when the profile is ready and validated.
            if (!source.HasValue)
            {
                return null;
            }

            // Readiness is checked only after onboarding is known, so unavailable onboarding with
            // an unready profile still gives null rather than false.
            if (_kycProfile.IsNotReady())
            {
                return null;
            }

            // True only when fluid onboarding is available and the profile status is Validated.
            return _fluidOnBoardingAvailabilityValueSource.Value == true && _kycProfile.Status == Status.Validated;
        }
    }
}
