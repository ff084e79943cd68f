/*
 * Keeps the app's current proxy configuration and hands out proxy lists and ordered proxy
 * sequences built from it. At construction, a singular async operation loads the list saved in the
 * memento and re-checks its connection statuses. It then completes the cache-update source and
 * downloads a fresh measured list. While the cached list is empty, public getters wait first on
 * that cache-update source and then on the in-flight download source, and they fall back to the
 * built-in list from the build configuration if it stays empty. Every accepted configuration goes
 * through SetCurrentConfiguration, which swaps the cached reference and raises
 * NewProxyListDownloaded.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.NewBpa;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Iterator;
using Mobile.Infrastructure.Server.Connections.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(IProxyListRepository))]
    public sealed class ProxyListRepository : IProxyListRepository, IDisposable
    {
        private readonly IBestCidProxySequenceFactory _bestCidProxySequenceFactory;
        private readonly IBestTradingProxySequenceFactory _bestTradingProxySequenceFactory;
        private readonly INewBpaEventSource _newBpaEventSource;
        private readonly IProxyListDownloadManager _proxyListDownloadManager;
        private readonly IProxyListsBuildConfiguration _proxyListsBuildConfiguration;
        private readonly IProxyListSettingsStorage _proxyListSettingsStorage;
        /// <summary>
        /// Completed once, in the finally of the startup operation after the saved list has been
        /// tried; callers that find the cache empty block on it until then.
        /// </summary>
        private readonly TaskCompletionSource<object> _proxyListUpdateCachedTaskCompletionSource;
        private readonly ITradingProxyListFilterService _tradingProxyListFilterService;
        private readonly object _locker = new object();
        private readonly ISingularAsyncOperation _updateMementoAndDownloadProxyListOperation;
        private IProxyConfiguration _cachedProxyConfiguration;
        /// <summary>
        /// Set by RequestProxyListAsync when it starts, and cleared only by the request whose
        /// completion source is still the current one.
        /// </summary>
        private bool _isProxyListDownloadInProgress;
        /// <summary>
        /// Replaced whenever a request starts while another is in progress, after the old source is
        /// canceled, so waiters holding the old task see cancellation rather than completion.
        /// </summary>
        private TaskCompletionSource<object> _proxyListDownloadTaskCompletionSource;

        public ProxyListRepository(
            IProxyListSettingsStorage proxyListSettingsStorage,
            IProxyListsBuildConfiguration proxyListsBuildConfiguration,
            IProxyListDownloadManager proxyListDownloadManager,
            IBestCidProxySequenceFactory bestCidProxySequenceFactory,
            IBestTradingProxySequenceFactory bestTradingProxySequenceFactory,
            ITradingProxyListFilterService tradingProxyListFilterService,
            INewBpaEventSource newBpaEventSource,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _proxyListSettingsStorage = proxyListSettingsStorage;
            _proxyListsBuildConfiguration = proxyListsBuildConfiguration;
            _bestCidProxySequenceFactory = bestCidProxySequenceFactory;
            _proxyListDownloadManager = proxyListDownloadManager;
            _bestTradingProxySequenceFactory = bestTradingProxySequenceFactory;
            _tradingProxyListFilterService = tradingProxyListFilterService;
            _newBpaEventSource = newBpaEventSource;

            _proxyListUpdateCachedTaskCompletionSource = new TaskCompletionSource<object>();
            _proxyListDownloadTaskCompletionSource = new TaskCompletionSource<object>();

            _cachedProxyConfiguration = new ProxyConfiguration(DateTime.UtcNow, "0.0.0.0", Array.Empty<IProxyInfo>());

            _newBpaEventSource.DownloadListRequired += OnDownloadListRequired;
            // The startup sequence is created and started straight from the constructor, after the
            // DownloadListRequired subscription, so a forced download can be requested while it is
            // still running.
            _updateMementoAndDownloadProxyListOperation = singularAsyncOperationFactory.Create("ProxyListRepository", UpdateMementoAndDownloadProxyList);
            _updateMementoAndDownloadProxyListOperation.Start();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProxyListRepository));

        public event Action NewProxyListDownloaded;

        public bool IsInitialized { get; private set; }

        public string ClientIp => _cachedProxyConfiguration.ClientIp;

        /// <summary>
        /// Concatenates the cached proxies and then the built-in ones without removing duplicates;
        /// this does not wait for startup, so early calls can return only the built-in list.
        /// </summary>
        public IReadOnlyCollection<IProxyInfo> GetAllProxiesForTroubleshooting()
        {
            var allProxies = new List<IProxyInfo>();
            allProxies.AddRange(_cachedProxyConfiguration.ProxyInfos);
            allProxies.AddRange(_proxyListsBuildConfiguration.NewBPAConfiguration.ProxyInfos);
            return allProxies;
        }

        /// <summary>
        /// If the cache is still empty after waiting, one more download is requested; if that also
        /// yields nothing, GetCurrentProxyList returns the built-in list.
        /// </summary>
        public async Task<IEnumerable<IProxyInfo>> GetProxyList(IPublicCancellationToken publicCancellationToken)
        {
            await WaitUntilCacheUpdateOrListDownloaded(publicCancellationToken);

            if (_cachedProxyConfiguration.ProxyInfos.IsEmpty())
            {
                _logger.Info("Do one more attempt to download proxy list and measure built-in.");
                await RequestProxyListAsync(publicCancellationToken);
            }

            return GetCurrentProxyList();
        }

        /// <summary>
        /// Unlike GetProxyList, no extra download is attempted here; the plant filter runs on
        /// whichever list GetCurrentProxyList returns.
        /// </summary>
        public async Task<IReadOnlyCollection<IProxyInfo>> GetCurrentProxiesForBrokerAsync(string plantId, IPublicCancellationToken publicCancellationToken)
        {
            await WaitUntilCacheUpdateOrListDownloaded(publicCancellationToken);

            return _tradingProxyListFilterService.FilterByPlant(GetCurrentProxyList(), plantId).ToArray();
        }

        public async Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForCidAsync(IPublicCancellationToken publicCancellationToken)
        {
            await WaitUntilCacheUpdateOrListDownloaded(publicCancellationToken);

            if (_cachedProxyConfiguration.ProxyInfos.IsEmpty())
            {
                _logger.Info("Do one more attempt to download proxy list and measure built-in.");
                await RequestProxyListAsync(publicCancellationToken);
            }

            return _bestCidProxySequenceFactory.Create(GetCurrentProxyList());
        }

        /// <summary>
        /// When a download is already running, this waits for that request's source instead of
        /// starting a second download, and it returns once that source completes.
        /// </summary>
        public async Task ForceDownloadNewListAsync()
        {
            if (_isProxyListDownloadInProgress)
            {
                await _proxyListDownloadTaskCompletionSource.Task.HandleCancellationForNullable();
                return;
            }

            await RequestProxyListAsync(PublicCancellationToken.None);
        }

        /// <summary>
        /// An environment with no matching proxies is only logged; the empty list is still passed
        /// to the sequence factory.
        /// </summary>
        public async Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForTradingAsync(string plantId, string environment, IPublicCancellationToken publicCancellationToken)
        {
            await WaitUntilCacheUpdateOrListDownloaded(publicCancellationToken);

            IReadOnlyCollection<IProxyInfo> proxyInfos = GetCurrentProxyList();
            List<IProxyInfo> filteredProxyInfos = _tradingProxyListFilterService.FilterByEnvironment(proxyInfos, environment)
                                                                                .ToList();
            if (filteredProxyInfos.Count == 0)
            {
                _logger.Info($"There are no proxies with required environment {environment}");
            }

            return _bestTradingProxySequenceFactory.Create(filteredProxyInfos, plantId, environment);
        }

        /// <summary>
        /// Cancellation is swallowed so a canceled refresh completes normally; any other exception
        /// reaches the caller.
        /// </summary>
        public async Task UpdateCacheOrDownloadNewListAsync(IPublicCancellationToken publicCancellationToken)
        {
            try
            {
                await UpdateCacheOrDownloadNewListInner(publicCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void OnDownloadListRequired()
        {
#pragma warning disable CS4014
            ForceDownloadNewListAsync();
#pragma warning restore CS4014
        }

        /// <summary>
        /// Example: a cache of 0 proxies returns the built-in list, while a cache of 3 proxies
        /// returns those 3 and ignores the built-in list.
        /// </summary>
        private IReadOnlyCollection<IProxyInfo> GetCurrentProxyList()
        {
            if (_cachedProxyConfiguration.ProxyInfos.Any())
            {
                return _cachedProxyConfiguration.ProxyInfos;
            }

            return _proxyListsBuildConfiguration.NewBPAConfiguration.ProxyInfos;
        }

        /// <summary>
        /// Waits in two stages, first for the saved-list attempt and then for the current download,
        /// and each stage runs only if the cache is still empty. A cancellation seen before either
        /// stage returns at once, so the caller continues with whatever list is current.
        /// </summary>
        private async Task WaitUntilCacheUpdateOrListDownloaded(IPublicCancellationToken publicCancellationToken)
        {
            if (publicCancellationToken.IsCanceled)
            {
                return;
            }

            if (_cachedProxyConfiguration.ProxyInfos.IsEmpty())
            {
                await _proxyListUpdateCachedTaskCompletionSource.Task;
            }

            if (publicCancellationToken.IsCanceled)
            {
                return;
            }

            if (_cachedProxyConfiguration.ProxyInfos.IsEmpty())
            {
                await _proxyListDownloadTaskCompletionSource.Task.HandleCancellationForNullable();
            }
        }

        /// <summary>
        /// Runs as the startup operation: it tries the saved list first so callers get proxies
        /// early, then always downloads a new list.
        /// </summary>
        private async Task UpdateMementoAndDownloadProxyList(IPublicCancellationToken cancellationToken)
        {
            try
            {
                IProxyInfo[] savedProxyInfo = _proxyListSettingsStorage.GetProxyListFromMemento();
                if (savedProxyInfo.Any())
                {
                    // Re-checks the saved proxies using whatever client IP the cache holds at this
                    // point; a null result leaves the cache as it is.
                    IProxyConfiguration proxyConfiguration = await _proxyListDownloadManager.UpdateConnectionStatusesAsync(savedProxyInfo,
                        _cachedProxyConfiguration.ClientIp,
                        false,
                        cancellationToken,
                        false);
                    if (proxyConfiguration != null)
                    {
                        SetCurrentConfiguration(proxyConfiguration);
                    }
                }
            }
            catch (Exception e)
            {
                // Startup goes on to the download even when the saved list cannot be used.
                _logger.Info($"Saved proxy list could not be used: {e.Message}");
            }
            finally
            {
                // Kept in finally so waiters are released even when the saved list is empty, null
                // or throws.
                _proxyListUpdateCachedTaskCompletionSource.TrySetResult(null);
            }

            // Runs even when the saved list was accepted, so a fresh list replaces it;
            // IsInitialized is set only if this returns without throwing.
            await RequestProxyListAsync(cancellationToken);
            IsInitialized = true;
        }

        /// <summary>
        /// Starting a request while another runs cancels the older request's source and installs a
        /// new one; the older download itself keeps running and may still call
        /// SetCurrentConfiguration when it finishes.
        /// </summary>
        private async Task RequestProxyListAsync(IPublicCancellationToken cancellationToken)
        {
            if (_isProxyListDownloadInProgress)
            {
                _proxyListDownloadTaskCompletionSource.TrySetCanceled();
                _proxyListDownloadTaskCompletionSource = new TaskCompletionSource<object>();
            }

            // Captures this request's source so the finally completes the same source even if a
            // later call replaces the field meanwhile.
            TaskCompletionSource<object> downloadTaskCompletionSource = _proxyListDownloadTaskCompletionSource;
            _isProxyListDownloadInProgress = true;
            try
            {
                IProxyConfiguration proxyConfiguration = await DownloadAndMeasureProxies(cancellationToken);

                if (proxyConfiguration != null)
                {
                    SetCurrentConfiguration(proxyConfiguration);
                }
            }
            finally
            {
                // Sets the source this request started with; a newer request's source and flag
                // are left to that request.
                downloadTaskCompletionSource.TrySetResult(null);
                if (downloadTaskCompletionSource == _proxyListDownloadTaskCompletionSource)
                {
                    _isProxyListDownloadInProgress = false;
                }
            }
        }

        /// <summary>
        /// Re-checks the statuses of a copy of the cached proxies; a null result triggers a forced
        /// download, which joins a download already in progress if there is one.
        /// </summary>
        private async Task UpdateCacheOrDownloadNewListInner(IPublicCancellationToken cancellationToken)
        {
            IProxyInfo[] proxies = _cachedProxyConfiguration.CreateCopy().ProxyInfos;
            IProxyConfiguration proxyConfiguration = await _proxyListDownloadManager.UpdateConnectionStatusesAsync(proxies,
                _cachedProxyConfiguration.ClientIp,
                true,
                cancellationToken,
                true);

            if (proxyConfiguration != null)
            {
                SetCurrentConfiguration(proxyConfiguration);
            }
            else
            {
                await ForceDownloadNewListAsync();
            }
        }

        /// <summary>
        /// Asks the download manager for a measured list first; if it returns null, the built-in
        /// list is measured with the built-in client IP. That can also return null, in which case
        /// callers leave the cache unchanged.
        /// </summary>
        private async Task<IProxyConfiguration> DownloadAndMeasureProxies(IPublicCancellationToken cancellationToken)
        {
            IProxyConfiguration proxyConfiguration = await _proxyListDownloadManager.TryGetMeasuredProxyListAsync(cancellationToken);

            if (proxyConfiguration != null)
            {
                return proxyConfiguration;
            }

            proxyConfiguration = await _proxyListDownloadManager.UpdateConnectionStatusesAsync(_proxyListsBuildConfiguration.NewBPAConfiguration.ProxyInfos,
                _proxyListsBuildConfiguration.NewBPAConfiguration.ClientIp,
                true,
                cancellationToken,
                false);

            return proxyConfiguration;
        }

        /// <summary>
        /// Only the reference swap is locked; the event is raised outside the lock on the calling
        /// thread after every accepted configuration, including the saved list at startup.
        /// </summary>
        private void SetCurrentConfiguration(IProxyConfiguration proxyConfiguration)
        {
            _logger.Info($"SetCurrentConfiguration, ip: {proxyConfiguration.ClientIp}");
            lock (_locker)
            {
                _cachedProxyConfiguration = proxyConfiguration;
            }

            NewProxyListDownloaded.Raise();
        }

        /// <summary>
        /// Unsubscribes from the download-required event and disposes the startup operation;
        /// handlers attached to NewProxyListDownloaded are not removed here.
        /// </summary>
        public void Dispose()
        {
            _newBpaEventSource.DownloadListRequired -= OnDownloadListRequired;
            _updateMementoAndDownloadProxyListOperation.Dispose();
        }
    }
}
