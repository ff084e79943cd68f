/*
 * Base for analytics handlers that send named events with string data through the log event
 * service, adding the logged-in user's id to each event.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    using System.Collections.Generic;
    using Mobile.Domain.Connection;

    public abstract class CustomInAppEventHandlerBase : ICustomInAppEventHandler
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ILogEventService _logEventService;

        protected CustomInAppEventHandlerBase(
            ILogEventService logEventService,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _logEventService = logEventService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        protected void LogEvent(string eventName, Dictionary<string, string> eventData)
        {
            // Writes into the caller's dictionary, replacing any userId entry it already had.
            eventData["userId"] = GetUserId();

            _logEventService.LogEvent(eventName, eventData);
        }

        private string GetUserId()
        {
            // With no logged-in user the whole chain is null, and the id is sent as "unknown".
            return _cIdMainConnectionStatusProvider.LoggedInUser?.UserId.ToString() ?? "unknown";
        }
    }
}
