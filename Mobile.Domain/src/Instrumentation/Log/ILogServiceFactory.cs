/*
 * Creates a log service bound to the given ICBraltarService.
 */
using Mobile.Domain.Instrumentation.IntelligenceLogging;

namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogServiceFactory
    {
        ILogService Create(ICBraltarService cBraltarService);
    }
}
