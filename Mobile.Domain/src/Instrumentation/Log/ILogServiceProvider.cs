/*
 * Holds the log service: Initialize supplies it, and GetLogService returns it.
 */
namespace Mobile.Domain.Instrumentation.Log
{
    public interface ILogServiceProvider
    {
        ILogService GetLogService();

        void Initialize(ILogService logService);
    }
}
