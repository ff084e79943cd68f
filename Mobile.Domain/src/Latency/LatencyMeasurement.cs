/*
 * Stores one round-trip latency and estimates the current server time from it. The server's stamp
 * is assumed to fall halfway through the round trip, so latency/2 is added, and each later read
 * adds the milliseconds elapsed since the response. For example, a latency of 100 ms and a stamp
 * of 10:00:00.000, read 2000 ms later, gives 10:00:02.050.
 */
using System;
using Core.Tools.Time.Ticks;

namespace Mobile.Domain.Latency
{
	public class LatencyMeasurement : ILatencyMeasurement
	{
		private readonly DateTime _measuredServerTime;
		private readonly ILongTickProvider _tickProvider;
		private readonly long _ticksAfter;

		public LatencyMeasurement(ILongTickProvider tickProvider, double latency, long ticksAfter, DateTime serverTime)
		{
			_tickProvider = tickProvider;
			_ticksAfter = ticksAfter;
			Latency = latency;
			_measuredServerTime = serverTime.AddMilliseconds(latency / 2);
		}

		public double Latency { get; }

		public DateTime GetServerTime() => _measuredServerTime.AddMilliseconds(_tickProvider.MillisecondsCount - _ticksAfter);
	}
}
