using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
	/// <summary>
	/// The strategy used before logging is set up: its loggers drop every message.
	/// </summary>
	public class MobileDummyLoggerStrategyFactory : IMobileDummyLoggerStrategyFactory
	{
		public ILoggerCreationStrategy Create() => new DummyLoggerCreationStrategy();

		private sealed class DummyLoggerCreationStrategy : ILoggerCreationStrategy
		{
			// A relay logger that is never switched to a strategy drops all calls.
			public ILogger GetLoggerWithName(string name) => new RelayLogger(name);
		}
	}
}
