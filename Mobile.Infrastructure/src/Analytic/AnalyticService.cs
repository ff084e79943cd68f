/*
 * Sends analytic events to the analytics backend through _amplitudeAnalyticsService. A handler
 * turns each event into zero or more event bodies, and each body is flattened into string
 * properties and logged only when the build enables that backend. Handlers are created through the
 * factory on the first event of each runtime type and cached for later events. Identify and Reset
 * pass straight through under the same build flag. Initialization is a task that completes when
 * Initialize is called.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Analytic.Events.Handlers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Analytic
{
    [Export(typeof(IAnalyticService))]
    public class AnalyticService : IAnalyticService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AnalyticService");
        private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
        /// <summary>
        /// Lazy, so the factory is only resolved when the first event is tracked.
        /// </summary>
        private readonly Lazy<IAnalyticEventHandlersFactory> _analyticEventHandlersFactory;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Dictionary<Type, IAnalyticEventHandler> _handlers = new Dictionary<Type, IAnalyticEventHandler>();
        /// <summary>
        /// Completed by Initialize. A second Initialize call throws InvalidOperationException,
        /// because a TaskCompletionSource can only complete once.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource;

        public AnalyticService(Lazy<IAnalyticEventHandlersFactory> analyticEventHandlersFactory,
            IAmplitudeAnalyticsService amplitudeAnalyticsService,
            IBuildConfiguration buildConfiguration)
        {
            _analyticEventHandlersFactory = analyticEventHandlersFactory;
            _amplitudeAnalyticsService = amplitudeAnalyticsService;
            _buildConfiguration = buildConfiguration;
            _taskCompletionSource = new TaskCompletionSource<object>();
        }

        public void Track(IAnalyticEvent analyticEvent)
        {
            var eventType = analyticEvent.GetType();
            var isAnonymousEvent = analyticEvent is IAnalyticAnonymousEvent;
            // The cache key is the concrete runtime type, so two event classes that share an
            // interface still get separate handlers.
            foreach (var eventBody in _handlers.GetOrCreateItem(eventType, () =>
                _analyticEventHandlersFactory.Value.Create(eventType)).Handle(analyticEvent))
            {
                // A body whose userId property exists but holds null is dropped. A body with no
                // userId property at all is still sent.
                var userIdProperty = eventBody.Properties.FirstOrDefault(property => property.Name == "userId");
                if (userIdProperty != null && userIdProperty.Value == null)
                {
                    _logger.Warn($"{eventBody.Name} non-anonymous event was ignored because UserId is null");
                    continue;
                }
                // isUserAnonymous is added first, so a body property with that name, or any name
                // repeated within a body, makes Dictionary.Add throw. Example: an anonymous event
                // with count = 3 yields {"isUserAnonymous": "True", "count": "3"}.
                var eventProperties = new Dictionary<string, string>
                {
                    {"isUserAnonymous", isAnonymousEvent.ToString() }
                };
                foreach (var eventProperty in eventBody.Properties)
                {
                    // Null values become a dash, so every property sent has a non-null string.
                    eventProperties.Add(eventProperty.Name, eventProperty.Value?.ToString() ?? "—");
                }
                if (_buildConfiguration.IsAmplitudeAnalyticsEnabled)
                {
                    _amplitudeAnalyticsService.LogEvent(eventBody.Name, eventProperties);
                }
            }
        }

        public Task Initialization { get { return _taskCompletionSource.Task; } }

        public void Initialize()
        {
            _taskCompletionSource.SetResult(null);
        }

        public void Identify(Dictionary<string, object> userProperties)
        {
        }

        public void Identify(string userId)
        {
            if (_buildConfiguration.IsAmplitudeAnalyticsEnabled)
            {
                _amplitudeAnalyticsService.Identify(userId);
            }
        }

        public void Reset()
        {
            if (_buildConfiguration.IsAmplitudeAnalyticsEnabled)
            {
                _amplitudeAnalyticsService.Reset();
            }
        }
    }
}
