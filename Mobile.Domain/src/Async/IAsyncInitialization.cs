/*
 * Exposes a Task that callers can await for initialization to finish.
 */
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}
