/*
 * Holds shared timeouts, delays, the update interval and the placeholder client IP used by the
 * proxy code.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    public class Constants
    {
        /// <summary>
        /// ProxyInfoIpProvider treats this value as meaning no real client IP is known yet.
        /// </summary>
        public const string DefaultClientIp = "0.0.0.0";

        public static readonly TimeSpan FirstLatencyMeasureTimeout = 3.Seconds();

        public static readonly TimeSpan SecondLatencyMeasureTimeout = 10.Seconds();

        public static readonly TimeSpan DownloadPlistTimeout = 5.Seconds();

        public static readonly TimeSpan DownloadPlistRetryDelay = 3.Seconds();

        /// <summary>
        /// BpaBackgroundUpdateDaemon uses this as its timer interval.
        /// </summary>
        public static readonly TimeSpan ProxyListRequestInterval = 10.Minutes();
    }
}
