/*
 * A logger creation strategy whose underlying strategy can be replaced at runtime through Switch.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
	public interface ISwitchableLoggerCreationStrategy : ILoggerCreationStrategy
	{
		void Switch(ILoggerCreationStrategy loggerCreationStrategy);
	}
}
