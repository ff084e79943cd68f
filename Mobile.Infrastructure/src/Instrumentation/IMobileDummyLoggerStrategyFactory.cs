/*
 * Creates a logger creation strategy and takes no arguments.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
	public interface IMobileDummyLoggerStrategyFactory
	{
		ILoggerCreationStrategy Create();
	}
}
