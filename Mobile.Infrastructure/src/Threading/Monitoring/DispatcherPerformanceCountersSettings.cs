/*
 * Holds a static, read-only switch for dispatcher performance counters, set to false.
 */
using System;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	public class DispatcherPerformanceCountersSettings
	{
		public static readonly Boolean IsEnabled = false;
	}
}
