/*
 * Routes task creation and continuations through an injectable interface. Each call is forwarded
 * to Task.Run, Task.Factory or Task.ContinueWith with an explicit scheduler, so callers choose
 * where the work runs. HandleExceptions attaches a continuation that runs only when the task
 * faults.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Tasks;

namespace Core.Tools.Implementation.Tasks
{
    public sealed class TaskFactory : ITaskFactory
    {
        public Task TaskRun(Func<Task> action, CancellationToken cancellationToken)
        {
            // Task.Run with Func<Task> unwraps the inner task, so the result completes when the
            // async delegate finishes; the token only prevents a start that has not yet happened.
            return Task.Run(action, cancellationToken);
        }

        public Task StartNew(Action action, TaskScheduler scheduler)
        {
            // Passing the scheduler explicitly keeps StartNew from falling back to
            // TaskScheduler.Current, which inside another task could be the UI or main-thread
            // scheduler.
            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }

        public Task StartNew(Action action, CancellationToken cancellationToken, TaskScheduler scheduler)
        {
            return Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.None, scheduler);
        }

        public Task<T> StartNew<T>(Func<T> func, CancellationToken cancellationToken, TaskScheduler scheduler)
        {
            return Task.Factory.StartNew(func, cancellationToken, TaskCreationOptions.None, scheduler);
        }

        public Task ContinueWith(Task task, Action<Task> continuationAction,
            CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
        {
            // Cancelling the token before the antecedent finishes cancels the continuation; the
            // options decide on which antecedent states it runs.
            return task.ContinueWith(continuationAction, cancellationToken, continuationOptions, taskScheduler);
        }

        public Task ContinueWith<T>(Task<T> task, Action<Task<T>> continuationAction,
            CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
        {
            return task.ContinueWith(continuationAction, cancellationToken, continuationOptions, taskScheduler);
        }

        public Task<TResult> ContinueWith<T, TResult>(Task<T> task, Func<Task<T>, TResult> continuationFunction,
            CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
        {
            return task.ContinueWith(continuationFunction, cancellationToken, continuationOptions, taskScheduler);
        }

        public Task<TResult> ContinueWith<TResult>(Task task, Func<Task, TResult> continuationFunction,
            CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
        {
            return task.ContinueWith(continuationFunction, cancellationToken, continuationOptions, taskScheduler);
        }

        public Task<T> ContinueWhenAll<T>(Task[] tasks, Func<Task[], T> continuationFunction,
            CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
        {
            // The continuation receives the same task array once every task has completed,
            // whatever its final state.
            return Task.Factory.ContinueWhenAll(tasks, continuationFunction, cancellationToken, continuationOptions, taskScheduler);
        }

        public Task HandleExceptions(Task task, Action<Task> continuationAction, TaskScheduler taskScheduler)
        {
            // With OnlyOnFaulted, the returned task is canceled when the antecedent succeeds or is
            // canceled, so awaiting it then throws TaskCanceledException.
            return this.ContinueWith(task, continuationAction, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, taskScheduler);
        }

        public Task HandleExceptions<T>(Task<T> task, Action<Task<T>> continuationAction, TaskScheduler taskScheduler)
        {
            // Reading task.Exception inside the continuation marks the fault as observed.
            return this.ContinueWith(task, continuationAction, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, taskScheduler);
        }
    }
}
