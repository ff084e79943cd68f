/*
 * Carries a task outcome: Success is true exactly when the exception is null, whatever the result
 * holds.
 */
using System;

namespace Core.Tools.Threading
{
    public class TaskResultArgs<T>
    {
        public TaskResultArgs(T result, Exception exception)
        {
            Result = result;
            Exception = exception;
            Success = exception == null;
        }

        public T Result { get; }
        public Exception Exception { get; }
        public bool Success { get; }
    }
}
