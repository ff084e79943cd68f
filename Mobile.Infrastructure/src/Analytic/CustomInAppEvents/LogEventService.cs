/*
 * Sends each analytic event to Firebase, Facebook and Amplitude loggers, each gated by its own
 * build-configuration flag. The flags are read on every LogEvent call. The constructor refuses to
 * build the service when a configuration is supplied with all three disabled, so resolving it from
 * the container fails rather than yielding a service that would drop every event.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Services.Analytic;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Services;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(ILogEventService))]
    public class LogEventService : ILogEventService
    {
        private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFacebookAppEventsLogger _facebookAppEventsLogger;
        private readonly IFirebaseAnalyticsService _firebaseAnalyticsService;

        public LogEventService(IBuildConfiguration buildConfiguration,
                               IFirebaseAnalyticsService firebaseAnalyticsService,
                               IFacebookAppEventsLogger facebookAppEventsLogger,
                               IAmplitudeAnalyticsService amplitudeAnalyticsService)
        {
            _buildConfiguration = buildConfiguration;

            // Example: SendFirebaseAnalytics, SendFacebookAnalytics and
            // IsAmplitudeAnalyticsEnabled all false makes construction throw; any one of them true
            // lets it proceed.
            if (_buildConfiguration != null && (!_buildConfiguration.SendFirebaseAnalytics && !_buildConfiguration.SendFacebookAnalytics && !_buildConfiguration.IsAmplitudeAnalyticsEnabled))
            {
                throw new System.InvalidOperationException(GetType().FullName + " cannot be resolved!");
            }

            _firebaseAnalyticsService = firebaseAnalyticsService;
            _facebookAppEventsLogger = facebookAppEventsLogger;
            _amplitudeAnalyticsService = amplitudeAnalyticsService;
        }

        /// <summary>
        /// Passes the same name and dictionary to each enabled sink in the order Firebase,
        /// Facebook, Amplitude; with only Facebook enabled, one call reaches one logger.
        /// </summary>
        public void LogEvent(string eventName, Dictionary<string, string> data)
        {
            if (_buildConfiguration.SendFirebaseAnalytics)
            {
                _firebaseAnalyticsService.LogEvent(eventName, data);
            }

            if (_buildConfiguration.SendFacebookAnalytics)
            {
                _facebookAppEventsLogger.LogEvent(eventName, data);
            }

            if (_buildConfiguration.IsAmplitudeAnalyticsEnabled)
            {
                _amplitudeAnalyticsService.LogEvent(eventName, data);
            }
        }
    }
}
