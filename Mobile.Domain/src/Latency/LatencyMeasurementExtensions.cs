/*
 * Lets callers read the latency of a possibly null measurement, getting null in that case.
 */
using JetBrains.Annotations;

namespace Mobile.Domain.Latency
{
	public static class LatencyMeasurementExtensions
	{
		[CanBeNull]
		public static double? GetLatencyOrNull(this ILatencyMeasurement latencyMeasurement) => latencyMeasurement?.Latency;
	}
}
