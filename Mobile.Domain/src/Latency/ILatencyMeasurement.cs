/*
 * Latency value paired with a server time read through GetServerTime.
 */
using System;

namespace Mobile.Domain.Latency
{
    public interface ILatencyMeasurement
    {
        double Latency { get; }

        DateTime GetServerTime();
    }
}
