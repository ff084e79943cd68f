/*
 * Declares async execution of an Action, or of a Func whose T result reaches continueWith wrapped
 * in TaskResultArgs.
 */
using System;

namespace Core.Tools.Threading
{
    public interface IInvokeActionService
    {
        void ExecuteAsync(Action action);
        void ExecuteAsync<T>(Func<T> threadPoolFunc, 
            Action<TaskResultArgs<T>> continueWith);
    }
}
