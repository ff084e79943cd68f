/*
 * Wraps an exception as a service state named "Exception", whose StackTrace holds the exception's
 * full ToString text.
 */
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal class ExceptionServiceState : IServiceState
    {
        public ExceptionServiceState(System.Exception exception)
        {
            Name = "Exception";
            StackTrace = exception.ToString();
        }

        public string StackTrace { get; }

        public string Name { get; }
    }
}
