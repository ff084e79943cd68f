/*
 * Supplies named loggers; RelayLogger asks it for one on every switch.
 */
namespace Core.Tools.Application.Instrumentation.Log
{
    public interface ILoggerCreationStrategy
    {
        ILogger GetLoggerWithName(string name);
    }
}
