/*
 * Abstracts starting a function as a task that returns its result.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface ITaskFactory
    {
        Task<TResult> StartNew<TResult>(Func<TResult> function);
    }
}
