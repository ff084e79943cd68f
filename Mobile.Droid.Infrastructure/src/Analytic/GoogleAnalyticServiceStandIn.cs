// Stand-in for Google Analytics (its Android SDK is an outside service that is not to be had here): records in the
// log what would be sent, so the code that reports screens and events runs.
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Analytic;

namespace Mobile.Droid.Infrastructure.Analytic
{
  public class GoogleAnalyticServiceStandIn : IGoogleAnalyticService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GoogleAnalyticServiceStandIn));

    public void TrackScreen(string screenName)
    {
      _logger.Info($"Google Analytics stand-in: screen {screenName}");
    }

    public void TrackEvent(string eventAction, string eventCategory, string eventLabel)
    {
      _logger.Info($"Google Analytics stand-in: event {eventCategory}/{eventAction}/{eventLabel}");
    }
  }
}
