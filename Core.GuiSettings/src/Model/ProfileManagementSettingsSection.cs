/*
 * Profile management section with two on/off flags, one for the feature and one for fluid
 * onboarding.
 */
namespace Core.GuiSettings.Model
{
    public class ProfileManagementSettingsSection : ISettingsSection
    {
        public bool IsEnabled { get; set; }
        public bool IsFluidOnboardingEnabled { get; set; }
    }
}
