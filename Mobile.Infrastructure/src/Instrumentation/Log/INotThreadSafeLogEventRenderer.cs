/*
 * Turns a domain log event into a RenderedLogEvent.
 */
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
	public interface INotThreadSafeLogEventRenderer
	{
		RenderedLogEvent Render(ILogEvent logEvent);
	}
}
