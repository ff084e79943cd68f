using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// Whether fluid onboarding is on; null until the profile management settings are ready.
    /// </summary>
    public interface IFluidOnBoardingAvailabilityValueSource : IValueSource<bool?>
    {
    }
}
