/*
 * Keeps the cached proxy list fresh by asking the proxy list repository, on a timer, to update its
 * cache or download a new list. The timer is not started when the object is built: it starts on
 * the repository's first NewProxyListDownloaded event, and that handler then unsubscribes itself.
 * Each tick starts the singular async operation, which runs DownloadProxyListAsync. That method
 * waits until the network is connected, skips the update while the app is in the background, and
 * treats cancellation as a quiet end. Dispose undoes every subscription and disposes the
 * operation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Timers;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Connection.BestProxy;

[Export(typeof(BpaBackgroundUpdateDaemon))]
public sealed class BpaBackgroundUpdateDaemon : IDisposable
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger();
    /// <summary>
    /// Taken from Constants, so the repository is asked for an update every ten minutes once the
    /// timer runs.
    /// </summary>
    private static readonly TimeSpan _proxyListRequestInterval = Constants.ProxyListRequestInterval;

    private readonly IForegroundApplicationState _foregroundApplicationState;
    private readonly INetworkStateBecomesConnectedProvider _networkStateBecomesConnectedProvider;
    private readonly IProxyListRepository _proxyListRepository;
    private readonly ISingularAsyncOperation _requestProxiesAsyncOperation;
    private readonly IActiveStateMainThreadTimer _requestsTimer;

    public BpaBackgroundUpdateDaemon(
        IProxyListRepositoryProvider proxyListRepositoryProvider,
        ISingularAsyncOperationFactory singularAsyncOperationFactory,
        INetworkStateBecomesConnectedProvider networkStateBecomesConnectedProvider,
        IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
        IForegroundApplicationState foregroundApplicationState)
    {
        _networkStateBecomesConnectedProvider = networkStateBecomesConnectedProvider;
        _foregroundApplicationState = foregroundApplicationState;

        // Ticks go through this operation instead of calling DownloadProxyListAsync directly; the
        // name passed in is the class name.
        _requestProxiesAsyncOperation = singularAsyncOperationFactory.Create(nameof(BpaBackgroundUpdateDaemon),
                                                                             DownloadProxyListAsync);

        // The timer is configured here but only started by OnProxyListDownloaded, so no periodic
        // update runs before a first list exists.
        _requestsTimer = activeStateMainThreadTimerFactory.Create();

        _requestsTimer.Interval = _proxyListRequestInterval;
        _requestsTimer.Tick += OnTimerTick;

        _proxyListRepository = proxyListRepositoryProvider.Repository;

        _proxyListRepository.NewProxyListDownloaded += OnProxyListDownloaded;
    }

    private void OnProxyListDownloaded()
    {
        // Unsubscribing before starting makes this run once, so later downloads don't call Start
        // again.
        _proxyListRepository.NewProxyListDownloaded -= OnProxyListDownloaded;
        _requestsTimer.Start();
    }

    private async Task DownloadProxyListAsync(Object? needsDelayBeforeMeasure, IPublicCancellationToken publicCancellationToken)
    {
        // The foreground check comes after this wait, so an app that went to the background while
        // offline skips the update.
        await _networkStateBecomesConnectedProvider.BecomesConnected;

        if (!_foregroundApplicationState.IsActive)
        {
            _logger.Info("Application is in background, ignore update");

            return;
        }

        try
        {
            _logger.Info("Start update cached proxies");
            // Cancellation ends the update without logging, and other exceptions leave the task.
            await _proxyListRepository.UpdateCacheOrDownloadNewListAsync(publicCancellationToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    private void OnTimerTick()
    {
        _requestProxiesAsyncOperation.StartWithoutArguments();
    }

    public void Dispose()
    {
        // Repeated here because the handler is still attached if no list was ever downloaded
        // before disposal.
        _proxyListRepository.NewProxyListDownloaded -= OnProxyListDownloaded;
        _requestsTimer.Stop();
        _requestsTimer.Tick -= OnTimerTick;
        _requestProxiesAsyncOperation.Dispose();
    }
}
