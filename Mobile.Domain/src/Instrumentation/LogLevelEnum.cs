/*
 * Log levels from Trace (0) to Error (4) in ascending severity.
 */
namespace Mobile.Domain.Instrumentation
{
    public enum LogLevelEnum
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error
    }
}
