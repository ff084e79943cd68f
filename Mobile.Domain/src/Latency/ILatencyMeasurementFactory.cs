/*
 * Builds a latency measurement from latency, post-response ticks and server time.
 */
using System;

namespace Mobile.Domain.Latency
{
    public interface ILatencyMeasurementFactory
    {
        ILatencyMeasurement Create(double latency, long ticksAfterResponse, DateTime serverTime);
    }
}
