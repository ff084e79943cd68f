namespace Mobile.Infrastructure.Server.Ping
{
    using System;

    /// <summary>
    /// Monitoring of the market data connection ping timeout.
    /// </summary>
    public interface IMarketDataConnectionPingTimeoutMonitor : IDisposable
    {
        event Action PingTimeout;

        /// <summary>
        /// Reports each received ping with a time span, separately from a timeout.
        /// </summary>
        event Action<TimeSpan> PingReceived;
    }
}
