using System;

namespace Core.Tools.Application.Instrumentation.GlobalExceptionHandling
{
    public static class IgnorableExceptionDetector
    {
        /// <summary>
        /// A canceled operation that nobody awaited is no fault: an exception whose innermost
        /// exception is an OperationCanceledException is ignorable.
        /// </summary>
        public static bool IsExceptionIgnorable(Exception exception)
        {
            return exception?.GetBaseException() is OperationCanceledException;
        }
    }
}
