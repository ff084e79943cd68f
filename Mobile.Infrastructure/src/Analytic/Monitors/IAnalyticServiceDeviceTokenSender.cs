using System;

namespace Mobile.Infrastructure.Analytic.Monitors
{
    /// <summary>
    /// Tells the analytic service the device's push token each time one is sent.
    /// </summary>
    public interface IAnalyticServiceDeviceTokenSender : IDisposable
    {
    }
}
