/*
 * Blocks on a wait handle, logging and timing the wait only when it actually has to block.
 */
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Extensions
{
	public static class WaitHandleExtensions
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WaitHandleExtensions");

		public static void WaitOneWithLog(this WaitHandle waitHandle, string message)
		{
			// A zero-timeout probe returns at once if the handle is already signalled, which skips
			// both the log line and the performance measurement.
			if (waitHandle.WaitOne(0))
			{
				return;
			}

			using (StartupPerformanceService.Instance.Measure(message, PerformanceEventLevel.Verbose, PerformanceEventKind.Action))
			{
				_logger.Info(message);
				// Waits with no timeout inside the measurement scope, so the recorded duration
				// covers the blocking time.
				waitHandle.WaitOne();
			}
		}
	}
}
