using System;
using System.Threading.Tasks;

namespace Core.Tools.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Fire and forget: nobody awaits the task, and a fault of it is observed so it does not
        /// surface as an unobserved task exception.
        /// </summary>
        public static void IgnoreResult(this Task task)
        {
            task.HandleException();
        }

        /// <summary>
        /// Marks a fault of the task as observed and returns the same task.
        /// </summary>
        public static Task HandleException(this Task task)
        {
            task.ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }

        public static Task<T> HandleException<T>(this Task<T> task)
        {
            ((Task)task).HandleException();
            return task;
        }

        /// <summary>
        /// A completed task holding the value.
        /// </summary>
        public static Task<T> ToTaskWithParameter<T>(this T value)
        {
            return Task.FromResult(value);
        }

        /// <summary>
        /// Unwraps aggregate exceptions that hold a single inner exception.
        /// </summary>
        public static Exception GetRealException(this Exception exception)
        {
            while (exception is AggregateException aggregate && aggregate.InnerExceptions.Count == 1)
            {
                exception = aggregate.InnerExceptions[0];
            }

            return exception;
        }
    }
}
