/*
 * Declares scheduling work with a continuation and an exception handler, plus Cancel and Dispose.
 */
using System;
using System.Threading.Tasks;

namespace Core.Tools.Tasks
{
    public interface IBackgroundTaskExecutor : IDisposable
    {
        /// <summary>
        /// The T returned by threadPoolTask is the type mainThreadContinuation accepts, so the
        /// result flows from one to the other.
        /// </summary>
        void ScheduleTaskWithContinuation<T>(Func<T> threadPoolTask, Action<T> mainThreadContinuation, 
            Action<Exception> exceptionHandlingContinuation);
        void ScheduleSingleTask(Func<Task> threadPoolTask, Action<Exception> exceptionHandlingContinuation);
        void Cancel();
    }
}
