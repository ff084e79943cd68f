// Stand-in for Firebase Analytics (an outside service that is not to be had here): records in the log what would
// be sent, so the code that reports in-app events and web pages' addresses runs.
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;

namespace Mobile.Droid.Infrastructure.Analytic
{
  public class FirebaseAnalyticsServiceStandIn : IFirebaseAnalyticsService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseAnalyticsServiceStandIn));

    public void LogEvent(string eventName, Dictionary<string, string> data)
    {
      _logger.Info($"Firebase analytics stand-in: {eventName} {string.Join(", ", (data ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value))}");
    }
  }
}
