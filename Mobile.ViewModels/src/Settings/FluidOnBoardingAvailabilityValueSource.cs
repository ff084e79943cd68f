/*
 * Computes on the main thread whether fluid onboarding is available, based on the profile
 * management settings. The result is null until those settings are ready. Subscribing to
 * IsReadyChanged invalidates the value, so it is recalculated once the settings load.
 */
using Core.GuiSettings.Model;
using Core.Tools.Threading;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Settings
{
    public class FluidOnBoardingAvailabilityValueSource : ValueSource<bool?>, IFluidOnBoardingAvailabilityValueSource
    {
        private readonly IGuiSettings<ProfileManagementSettingsSection> _profileManagementSettings;

        public FluidOnBoardingAvailabilityValueSource(IGuiSettings<ProfileManagementSettingsSection> profileManagementSettings) : base(ThreadKind.MainThread)
        {
            _profileManagementSettings = profileManagementSettings;
            _profileManagementSettings.IsReadyChanged += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            if (!_profileManagementSettings.IsReady)
            {
                return null;
            }

            var section = _profileManagementSettings.Section;
            // The result is true only when a section exists and both of its flags are set; a
            // missing section gives false, not null.
            return section != null && section.IsEnabled && section.IsFluidOnboardingEnabled;
        }
    }
}
