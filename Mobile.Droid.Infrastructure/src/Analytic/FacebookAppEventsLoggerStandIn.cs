// Stand-in for the Facebook SDK's app events (an outside service that is not to be had here): records in the log
// what would be sent, so the code that reports registrations and events runs.
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.Infrastructure.Analytic
{
  public class FacebookAppEventsLoggerStandIn : IFacebookAppEventsLogger
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookAppEventsLoggerStandIn));

    public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
    {
      _logger.Info($"Facebook app events stand-in: registration by {registrationMethod}");
    }

    public void LogEvent(string eventName, Dictionary<string, string> data)
    {
      _logger.Info($"Facebook app events stand-in: {eventName} {string.Join(", ", (data ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value))}");
    }
  }
}
