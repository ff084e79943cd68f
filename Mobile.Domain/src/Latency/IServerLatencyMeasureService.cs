/*
 * Disposable, readiness-reporting source of server latency. It exposes the lowest-latency
 * measurement, nullable current and average values, and a LatencyChanged event.
 */
using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Latency
{
    public interface IServerLatencyMeasureService : IReadyStatusProvider, IDisposable
    {
        ILatencyMeasurement CurrentMinLatency { get; }

        double? CurrentLatency { get; }

        double? CurrentAverageLatency { get; }

        event System.Action LatencyChanged;
    }
}
