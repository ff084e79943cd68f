/*
 * Runs actions on an executor whose thread ID can be null.
 */
using System;

namespace Mobile.Infrastructure.Threading
{
    public interface IThreadExecutor
    {
        int? ThreadId { get; }
        void Execute(Action action);
    }
}
