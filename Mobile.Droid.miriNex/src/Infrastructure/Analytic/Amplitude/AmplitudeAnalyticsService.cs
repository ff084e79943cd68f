using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude
{
    /// <summary>
    /// The Amplitude analytics service: events go out only when the build turns Amplitude on (with its
    /// API key); the Amplitude SDK is not part of this build, so an event is written to the log.
    /// </summary>
    public class AmplitudeAnalyticsService : IAmplitudeAnalyticsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AmplitudeAnalyticsService));

        public void LogEvent(string eventName, Dictionary<string, string> eventProperties = null)
        {
            var buildConfiguration = (IBuildConfiguration)DroidBuildConfiguration.Instance;
            if (!buildConfiguration.IsAmplitudeAnalyticsEnabled || string.IsNullOrEmpty(buildConfiguration.AmplitudeApiKey))
            {
                return;
            }

            _logger.Info("Amplitude event " + eventName +
                         (eventProperties == null ? string.Empty : ": " + string.Join(", ", eventProperties.Select(p => p.Key + "=" + p.Value))));
        }

        public void Identify(string userId)
        {
            _logger.Info("Amplitude identify " + userId);
        }

        public void Reset()
        {
            _logger.Info("Amplitude reset");
        }
    }
}
