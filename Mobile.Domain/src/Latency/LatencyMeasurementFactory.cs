/*
 * Creates LatencyMeasurement instances with the factory's tick provider, which GetServerTime uses
 * to measure elapsed time. The ticksAfterResponse value passed in must therefore come from the
 * same clock.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Time.Ticks;

namespace Mobile.Domain.Latency
{
	[Export(typeof(ILatencyMeasurementFactory))]
	public class LatencyMeasurementFactory : ILatencyMeasurementFactory
	{
		private readonly ILongTickProvider _tickProvider;

		public LatencyMeasurementFactory(ILongTickProvider tickProvider)
		{
			_tickProvider = tickProvider;
		}

		public ILatencyMeasurement Create(double latency, long ticksAfterResponse, DateTime serverTime)
			=> new LatencyMeasurement(_tickProvider, latency, ticksAfterResponse, serverTime);
	}
}
