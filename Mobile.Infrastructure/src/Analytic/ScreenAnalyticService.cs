/*
 * Sends screen views and events to both the Google Analytics and Amplitude services. The first
 * call to TrackScreen or TrackEvent runs Initialize, which tracks a single Start/Startup event.
 * Screen tracks skip null or empty names and repeats of the last tracked screen. The last name is
 * cleared when the app leaves the foreground, so the same screen is tracked again after returning.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Infrastructure.Analytic
{
    [Export(typeof(IScreenAnalyticService))]
    public class ScreenAnalyticService : IScreenAnalyticService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ScreenAnalyticService));

        private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IGoogleAnalyticService _googleAnalyticService;

        /// <summary>
        /// Set on the first tracking call and never reset.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Last screen sent to both services; null at start and after each deactivation.
        /// </summary>
        private string _previousScreenName;

        public ScreenAnalyticService(IGoogleAnalyticService googleAnalyticService,
            IAmplitudeAnalyticsService amplitudeAnalyticsService,
            IForegroundApplicationState foregroundApplicationState)
        {
            _googleAnalyticService = googleAnalyticService;
            _amplitudeAnalyticsService = amplitudeAnalyticsService;
            _foregroundApplicationState = foregroundApplicationState;

            _foregroundApplicationState.Deactivated += ForegroundApplicationStateOnDeactivated;
        }

        public void TrackScreen(string screenName)
        {
            // Initialize runs before the empty-name check, so even an ignored call sends the Start
            // event the first time.
            Initialize();
            if (screenName.IsNullOrEmpty())
            {
                _logger.Warn("Possibly unintentional track of empty screen name");

                return;
            }

            // The == comparison is ordinal and case-sensitive, so "Home" followed by "home" tracks
            // both.
            if (_previousScreenName == screenName)
            {
                _logger.Warn("Duplicate " + screenName + " track ignored");
            }
            else
            {
                _logger.Info("Tracking screen " + screenName);
                _googleAnalyticService.TrackScreen(screenName);
                // Amplitude receives the screen name as an event name with an empty property set.
                _amplitudeAnalyticsService.LogEvent(screenName, new Dictionary<string, string>());
                _previousScreenName = screenName;
            }
        }

        public void TrackEvent(string eventName, string eventCategory, string eventLabel = null)
        {
            Initialize();
            _logger.Info("Tracking event " + eventName);

            _googleAnalyticService.TrackEvent(eventName, eventCategory, eventLabel);
            // eventLabel defaults to null, and that null goes into the Amplitude property set
            // unchanged.
            _amplitudeAnalyticsService.LogEvent(eventName, new ()
            {
                {"eventCategory", eventCategory},
                {"eventLabel", eventLabel}
            });
        }

        public void Initialize()
        {
            if (_isInitialized)
                return;

            // The flag is set before TrackEvent because TrackEvent calls Initialize again; setting
            // it afterwards would recurse without end.
            _isInitialized = true;
            TrackEvent("Start", "Startup", "Start");
        }

        private void ForegroundApplicationStateOnDeactivated()
        {
            _previousScreenName = null;
        }

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= ForegroundApplicationStateOnDeactivated;
        }
    }
}
