using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Tools.Tasks
{
    /// <summary>
    /// Provides set of methods with task exceptions logging
    /// This methods do logging with parameters IsIntentional: true and criticalBehaviour: false
    /// </summary>
    public interface ITaskFactory
    {
        /// <summary>
        /// Runs an async delegate, and faults are logged as the summary above describes.
        /// </summary>
        Task TaskRun(Func<Task> action, CancellationToken cancellationToken);
        /// <summary>
        /// The scheduler is always given explicitly, so the thread the work runs on is the caller's
        /// choice.
        /// </summary>
        Task StartNew(Action action, TaskScheduler scheduler);
        Task StartNew(Action action, CancellationToken cancellationToken, TaskScheduler scheduler);
        Task<T> StartNew<T>(Func<T> func, CancellationToken cancellationToken, TaskScheduler scheduler);

        /// <summary>
        /// It is bad practice to call Task.ContinueWith without specifying a TaskScheduler.
        /// One reason is that if you call Task.ContinueWith from a threadpool thread,
        /// then the .ContinueWith task will also run in the threadpool, which is probably not what you want.
        /// You should explicitly specify the task scheduler of the continuation task:
        /// </summary>
        Task ContinueWith(Task task, Action<Task> continuationAction,
            CancellationToken cancellationToken,
            TaskContinuationOptions continuationOptions,
            TaskScheduler taskScheduler);
        /// <summary>
        /// The typed continuation gets the finished Task&lt;T&gt;; check its status before reading
        /// Result.
        /// </summary>
        Task ContinueWith<T>(Task<T> task, Action<Task<T>> continuationAction,
            CancellationToken cancellationToken,
            TaskContinuationOptions continuationOptions,
            TaskScheduler taskScheduler);
        /// <summary>
        /// Maps a finished task to a new result on the given scheduler.
        /// </summary>
        Task<TResult> ContinueWith<T, TResult>(Task<T> task, Func<Task<T>, TResult> continuationFunction,
            CancellationToken cancellationToken,
            TaskContinuationOptions continuationOptions,
            TaskScheduler taskScheduler);
        /// <summary>
        /// The result of the continuation function becomes the result of the returned task.
        /// </summary>
        Task<TResult> ContinueWith<TResult>(Task task, Func<Task,TResult> continuationFunction, 
            CancellationToken cancellationToken, 
            TaskContinuationOptions continuationOptions, 
            TaskScheduler taskScheduler);
        /// <summary>
        /// Runs once every task in the array has finished, whether it faulted or was canceled.
        /// </summary>
        Task<T> ContinueWhenAll<T>(Task[] tasks, Func<Task[],T> continuationFunction, CancellationToken cancellationToken, TaskContinuationOptions continuationOptions,
            TaskScheduler taskScheduler);

        /// <summary>
        /// Handle task exceptions and log them in DEBUG mode
        /// This method do logging with parameters IsIntentional: true and criticalBehaviour: false
        /// Does not emit task exceptions into runtime. Thus, the outer code not aware about exceptions.
        /// </summary>
        /// <param name="task">Task to catch exceptions from</param>
        /// <param name="continuationAction">Task continue action (catch clause)</param>
        /// <param name="taskScheduler">Task Scheduler to use for <paramref name="continuationAction"/> execution </param>
        /// <returns></returns>
        Task HandleExceptions(Task task, Action<Task> continuationAction, TaskScheduler taskScheduler);
        /// <summary>
        /// Handle task exceptions and log them in DEBUG mode
        /// This method do logging with parameters IsIntentional: true and criticalBehaviour: false
        /// Does not emit task exceptions into runtime. Thus, the outer code not aware about exceptions.
        /// </summary>
        /// <param name="task">Task to catch exceptions from</param>
        /// <param name="continuationAction">Task continue action (catch clause)</param>
        /// <param name="taskScheduler">Task Scheduler to use for <paramref name="continuationAction"/> execution </param>
        /// <returns></returns>
        Task HandleExceptions<T>(Task<T> task, Action<Task<T>> continuationAction, TaskScheduler taskScheduler);
    }
}
