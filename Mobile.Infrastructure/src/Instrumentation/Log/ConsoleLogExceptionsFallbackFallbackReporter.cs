using System;
using System.Threading;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// The purpose of this class is to report log queue exceptions in the console window.
    /// </summary>
    public class ConsoleLogExceptionsFallbackFallbackReporter : ILogExceptionsFallbackReporter
    {
        /// <summary>
        /// Returns true only for stack overflow, thread abort and out of memory. Every other
        /// exception goes to Report.
        /// </summary>
        public bool MustBeRethrownImmediately(Exception exception)
        {
            if (exception is StackOverflowException ||
                exception is ThreadAbortException ||
                exception is OutOfMemoryException)
                return true;

            return false;
        }

        public void Report(Exception exception)
        {
            // Writes to the console rather than the log queue whose failure is being reported.
            Console.WriteLine("Exception while processing log events: " + exception);
        }
    }
}
