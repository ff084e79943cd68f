/*
 * Disposable provider built from several ready providers, created through a factory that takes
 * them as params.
 */
using System;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Application.Ready
{
    public interface IReadyStatusMonitor : IReadyStatusProviderExtended, IDisposable
    {
    }

    public interface IReadyStatusMonitorFactory
    {
        IReadyStatusMonitor Create(params IReadyStatusProvider[] providers);
    }
}
