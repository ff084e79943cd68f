/*
 * Formats latency as total milliseconds plus " ms", in the current culture's number format; 1.5
 * seconds gives "1500 ms", and a null value gives "N/A".
 */
namespace Mobile.Domain.Extensions
{
    using System;

    public static class TimeSpanExtensions
    {
        public static string ToLatencyString(this TimeSpan latency)
        {
            return latency.TotalMilliseconds + " ms";
        }

        public static string ToLatencyString(this TimeSpan? latency)
        {
            return !latency.HasValue ? "N/A" : latency.Value.ToLatencyString();
        }
    }
}
