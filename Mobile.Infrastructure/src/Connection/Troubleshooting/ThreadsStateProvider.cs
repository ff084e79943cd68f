/*
 * Supplies the thread timing entries to troubleshooting. The daemon is Lazy, so its timer starts
 * on the first GetState call. Each result wraps the daemon's own array, whose entries keep
 * updating.
 */
using System;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Connection.Troubleshooting;

public class ThreadsStateProvider : ITroubleshootingServiceStateProvider
{
    private readonly Lazy<ThreadsStateDaemon> _mainThreadStateDaemonLazy;

    public ThreadsStateProvider(Lazy<ThreadsStateDaemon> mainThreadStateDaemonLazy)
    {
        _mainThreadStateDaemonLazy = mainThreadStateDaemonLazy;
    }

    public IServiceState GetState()
    {
        return new ThreadListState
        {
            States = _mainThreadStateDaemonLazy.Value.ThreadsState
        };
    }
}
