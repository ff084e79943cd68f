/*
 * Turns a URL's eventName query parameter into a Firebase analytics event. Nothing is sent when
 * the build has Firebase analytics disabled or the URL is null. Parsing or sending errors are
 * logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Http;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] { typeof(ISendFirebaseEventOnUrlChangedMainThreadService) })]
    public class SendFirebaseEventOnUrlChangedMainThreadService : ISendFirebaseEventOnUrlChangedMainThreadService
    {
        // Name of the query parameter whose value becomes the Firebase event name.
        private const string KeyToSend = "eventName";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SendFirebaseEventOnUrlChangedMainThreadService));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFirebaseAnalyticsService _firebaseAnalyticsService;

        public SendFirebaseEventOnUrlChangedMainThreadService(IBuildConfiguration buildConfiguration, IFirebaseAnalyticsService firebaseAnalyticsService)
        {
            _buildConfiguration = buildConfiguration;
            _firebaseAnalyticsService = firebaseAnalyticsService;
        }

        public void SendIfNeeded(string urlAbsoluteString)
        {
            // The build setting is checked first, so a disabled build never parses the URL.
            if (!_buildConfiguration.SendFirebaseAnalytics)
            {
                return;
            }

            if (urlAbsoluteString == null)
            {
                return;
            }

            TryToSendEvent(urlAbsoluteString);
        }

        private void TryToSendEvent(string urlAbsoluteString)
        {
            try
            {
                var queryString = PclHttpUtility.ParseQueryString(new Uri(urlAbsoluteString));
                if (queryString.ContainsKey(KeyToSend))
                {
                    var eventToSend = queryString[KeyToSend];
                    _logger.Info("Sending firebase event: {0}", eventToSend);
                    // The event is sent with an empty parameter dictionary; no other query values
                    // are passed on.
                    _firebaseAnalyticsService.LogEvent(eventToSend, new Dictionary<string, string>(0));
                }
            }
            catch (Exception exception)
            {
                // The exception is logged at info level, followed by a separate dev-error message.
                _logger.Info(exception);
                _logger.DevError("Exception during sending firebase event");
            }
        }
    }
}
