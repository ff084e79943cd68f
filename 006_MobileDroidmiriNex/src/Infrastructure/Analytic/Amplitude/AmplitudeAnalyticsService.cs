using Mobile.Domain.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude
{
    /// <summary>The Amplitude analytics service; the interface asks for no members.</summary>
    public class AmplitudeAnalyticsService : IAmplitudeAnalyticsService
    {
    }
}
