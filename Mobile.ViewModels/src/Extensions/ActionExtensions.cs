/*
 * Runs an action, with or without one argument, on the main thread through the dispatcher at high
 * priority and with no cancellation token. The caller can await until the dispatched call
 * finishes.
 */
namespace Mobile.ViewModels.Extensions
{
    using System;
    using System.Threading.Tasks;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;

    public static class ActionExtensions
    {
        public static async Task RaiseInMainThread<T>(this Action<T> action, T parameter, IMainThreadDispatcher mainThreadDispatcher)
        {
            // The lambda captures the argument, so the action receives the value passed at call
            // time.
            await mainThreadDispatcher.ExecuteAsync(() => action.Raise(parameter), DispatcherPriority.High, PublicCancellationToken.None);
        }
        
        public static async Task RaiseInMainThread(this Action action, IMainThreadDispatcher mainThreadDispatcher)
        {
            await mainThreadDispatcher.ExecuteAsync(() => action.Raise(), DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
