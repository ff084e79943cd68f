/*
 * Tracks the client IP reported by the proxy list repository and lets callers wait, with a
 * timeout, until a real IP is known. The constructor subscribes to new downloads and also
 * processes the current state at once if the repository is already initialized. Waiting calls
 * share one pending TaskCompletionSource guarded by _ipLock. Each download copies the client IP
 * and, if it is a real one, completes the pending source outside the lock. Dispose cancels the
 * pending source and unsubscribes.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.TimeoutHelpers;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Connection.BestProxy;

[Export(typeof(IProxyInfoIpProvider))]
public class ProxyInfoIpProvider : IProxyInfoIpProvider
{
    private readonly IProxyListRepository _proxyListRepository;
    private readonly ITaskCompletionSourceService _taskCompletionSourceService;

    private readonly ILogger _logger = LoggerFactory.GetClassLogger();

    /// <summary>
    /// This starts as a never-completed source and is replaced when a wait finds it completed.
    /// </summary>
    private TaskCompletionSource<bool> _ipTaskCompletionSource = new TaskCompletionSource<bool>();

    private readonly object _ipLock = new object();

    /// <summary>
    /// Falls back to the placeholder whenever the repository reports an empty IP, so a later
    /// download can turn this back to uninitialized.
    /// </summary>
    public string ClientIpOrDefaultIfUninitialized { get; private set; } = Constants.DefaultClientIp;

    public ProxyInfoIpProvider(IProxyListRepository proxyListRepository, ITaskCompletionSourceService taskCompletionSourceService)
    {
        _proxyListRepository = proxyListRepository;
        _taskCompletionSourceService = taskCompletionSourceService;

        // Subscribing before the IsInitialized check means a download that lands between the two
        // steps is still handled; running the handler twice only rewrites the same IP.
        _proxyListRepository.NewProxyListDownloaded += OnNewProxyListDownloaded;

        if (_proxyListRepository.IsInitialized)
        {
            OnNewProxyListDownloaded();
        }
    }

    private bool IsInitialized => ClientIpOrDefaultIfUninitialized.HasChars() && ClientIpOrDefaultIfUninitialized != Constants.DefaultClientIp;

    public async Task<bool> TryWaitForInitializationWithTimeout(TimeSpan timeout, IPublicCancellationToken publicCancellationToken)
    {
        TaskCompletionSource<bool> source;
        lock (_ipLock)
        {
            if (IsInitialized)
            {
                return true;
            }

            // A pending source is shared by concurrent waits and replaced only once it has completed.
            // It is completed by a later download.
            if (_ipTaskCompletionSource == null || _ipTaskCompletionSource.Task.IsCompleted)
            {
                _ipTaskCompletionSource = _taskCompletionSourceService.CreateSource<bool>();
            }

            // The source is captured under the lock and awaited outside it, so a download can take
            // the lock and complete it during the wait.
            source = _ipTaskCompletionSource;
        }

        var result = await _taskCompletionSourceService.WaitForTaskCompletionSourceWithTimeout(source, timeout, publicCancellationToken);

        return result;
    }

    private void OnNewProxyListDownloaded()
    {
        _logger.Info($"OnNewProxyListDownloaded: ClientIp: {_proxyListRepository.ClientIp}");

        TaskCompletionSource<bool> source;
        lock (_ipLock)
        {
            // The IP and the source are read under the same lock as the wait. So a wait either
            // sees the real IP or registers a source that this call then completes. For example, a
            // wait registers source S, then a download with IP "x" completes S with true. A
            // download with an empty IP completes nothing.
            ClientIpOrDefaultIfUninitialized = _proxyListRepository.ClientIp.HasChars() ? _proxyListRepository.ClientIp : Constants.DefaultClientIp;
            source = IsInitialized ? _ipTaskCompletionSource : null;
        }

        if (source != null)
        {
            // Completed outside the lock, so continuations of waiting callers don't run while
            // _ipLock is held.
            _taskCompletionSourceService.TrySetResultForSource(source, true);
        }
    }

    public void Dispose()
    {
        // Cancelling lets any caller still waiting on the pending source stop waiting.
        _ipTaskCompletionSource?.TrySetCanceled();
        _ipTaskCompletionSource = null;
        _proxyListRepository.NewProxyListDownloaded -= OnNewProxyListDownloaded;
    }
}
