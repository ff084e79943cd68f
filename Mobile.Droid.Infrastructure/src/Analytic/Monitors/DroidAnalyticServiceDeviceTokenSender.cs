/*
 * Reports the Android push token to the analytic service. Each time the push token sender raises
 * TokenSent, Identify is called with the sender's last sent token, wrapped in a one-item list
 * under the "$android_devices" property. The subscription made in the constructor lasts until
 * Dispose removes it.
 */
using System.Collections.Generic;
using Mobile.Domain.Analytic;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Droid.Infrastructure.Analytic.Monitors
{
  public class DroidAnalyticServiceDeviceTokenSender : IAnalyticServiceDeviceTokenSender
  {
    private readonly IAnalyticService _analyticService;

    private readonly IPushTokenSender _pushTokenSender;

    public DroidAnalyticServiceDeviceTokenSender(IPushTokenSender pushTokenSender, IAnalyticService analyticService)
    {
      _pushTokenSender = pushTokenSender;
      _analyticService = analyticService;
      
      _pushTokenSender.TokenSent += OnPushTokenSendingCompleted;
    }

    private void OnPushTokenSendingCompleted()
    {
      _analyticService.Identify(new Dictionary<string, object> { { "$android_devices", new List<string> { _pushTokenSender.LastSentToken } } });
    }

    public void Dispose()
    {
      // Unsubscribes from the same sender instance so it no longer calls into this object.
      _pushTokenSender.TokenSent -= OnPushTokenSendingCompleted;
    }
  }
}
