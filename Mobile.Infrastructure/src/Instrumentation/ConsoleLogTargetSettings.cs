/*
 * Fixes the minimum console log level at Info as a static readonly value.
 */
using Mobile.Domain.Instrumentation.Log;


namespace Mobile.Infrastructure.Instrumentation
{
	public static class ConsoleLogTargetSettings
	{
		public static readonly LogLevel MinLogLevel = LogLevel.Info;
	}
}
