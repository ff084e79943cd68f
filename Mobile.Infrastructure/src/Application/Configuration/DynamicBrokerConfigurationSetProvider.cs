/*
 * Holds the current broker configuration set, keyed by each configuration's
 * ImmutableSimplifiedName. It refreshes on construction, when trading account info updates and
 * when the network state changes. A refresh downloads the settings JSON if nothing has been cached
 * in this process or the cache is over a day old. Otherwise it loads the local file only if no set
 * is held, and downloads if that load reports errors. A good download is stored to the file before
 * Set is replaced; download or translation errors clear Set.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Connection.Http;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Listeners;
using Mobile.Domain.Network;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Configuration
{
	[Export(typeof(IDynamicBrokerConfigurationSetProvider))]
	public sealed class DynamicBrokerConfigurationSetProvider : IDynamicBrokerConfigurationSetProvider, IUpdatedEventListener, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DynamicBrokerConfigurationSetProvider");
		private readonly IBrokerConfigurationFileService _brokerConfigurationFileService;

		private readonly IBuildConfiguration _buildConfiguration;

		private readonly IDeserializeAndTranslateBrokerConfigurationJsonService _deserializeAndTranslateBrokerConfigurationJsonService;

		private readonly IDownloadService _downloadService;

		private readonly ILocalTimeService _localTimeService;

		private readonly INetworkStateProvider _networkStateProvider;

		private readonly IPrecompiledBrokerConfigurationSetProvider _precompiledBrokerConfigurationSetProvider;

		private readonly IPublicSettingsGetRequestExceptionHandler _publicSettingsGetRequestExceptionHandler;

		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		/// <summary>
		/// Stops refreshes from overlapping: a trigger that arrives while one is running is
		/// skipped, not queued.
		/// </summary>
		private bool _isInProgress;

		/// <summary>
		/// Held in memory only and starts null, so the first refresh always takes the download
		/// path, even when a cache file exists.
		/// </summary>
		private DateTime? _lastCachedDate;

		private Dictionary<string, IBrokerConfiguration> _set;

		public Dictionary<string, IBrokerConfiguration> Set
		{
			get
			{
				return _set;
			}
			private set
			{
				// Equal sets raise no events, so repeated downloads of identical settings stay
				// silent.
				if (BrokerConfigurationSetExtensions.AreEqual(_set, value))
				{
					return;
				}
				// Computed before the assignment. It is true whenever the set goes from null to
				// non-null, including after an earlier clear.
				bool isFirstSet = _set == null && value != null;
				_set = value;
				Changed.Raise();
				if (isFirstSet)
				{
					this.BrokerConfigurationSetReceived.Raise();
				}
			}
		}

		public event Action Changed;

		public event Action BrokerConfigurationSetReceived;

		public DynamicBrokerConfigurationSetProvider(ILocalTimeService localTimeService, IDeserializeAndTranslateBrokerConfigurationJsonService deserializeAndTranslateBrokerConfigurationJsonService, IBuildConfiguration buildConfiguration, IBrokerConfigurationFileService brokerConfigurationFileService, ITradingAccountInfoRepository tradingAccountInfoRepository, INetworkStateProvider networkStateProvider, IPrecompiledBrokerConfigurationSetProvider precompiledBrokerConfigurationSetProvider, IPublicSettingsGetRequestExceptionHandler publicSettingsGetRequestExceptionHandler, IDownloadService downloadService)
		{
			_localTimeService = localTimeService;
			_deserializeAndTranslateBrokerConfigurationJsonService = deserializeAndTranslateBrokerConfigurationJsonService;
			_buildConfiguration = buildConfiguration;
			_brokerConfigurationFileService = brokerConfigurationFileService;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_networkStateProvider = networkStateProvider;
			_precompiledBrokerConfigurationSetProvider = precompiledBrokerConfigurationSetProvider;
			_publicSettingsGetRequestExceptionHandler = publicSettingsGetRequestExceptionHandler;
			_downloadService = downloadService;
			// Subscribes before the first Start, so updates that arrive during the initial refresh
			// still trigger refreshes of their own; Dispose removes both subscriptions.
			_tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.AddListener(this, true);
			_networkStateProvider.Changed += OnNetworkStateProviderChanged;
			// Start is not awaited, so the constructor returns while the first refresh is still
			// running.
			Start();
		}

		public void OnUpdated()
		{
			_logger.Info("Trading Account is updated. Start updating");
			Start();
		}

		private void OnNetworkStateProviderChanged()
		{
			_logger.Info($"NetworkStateProvider state changed to {_networkStateProvider.NetworkState}. Start updating");
			Start();
		}

		private async Task Start()
		{
			if (_isInProgress)
			{
				_logger.Info("Is in progress now. Skip ");
				return;
			}
			_isInProgress = true;
			try
			{
				await UpdateDynamicSettings(PublicCancellationToken.None);
			}
			finally
			{
				_isInProgress = false;
			}
		}

		private async Task UpdateDynamicSettings(IPublicCancellationToken publicCancellationToken)
		{
			_logger.Info($"Try to update dynamic settings. LastCachedDate = {_lastCachedDate}");
			// Example: a cache 30 hours old is earlier than now minus one day, so a download runs.
			// A cache 5 hours old only loads the file, and only if Set is null.
			if (!_lastCachedDate.HasValue || _lastCachedDate < YesterdayUtc())
			{
				await DownloadStoreAndRaiseUpdated(publicCancellationToken);
			}
			else
			{
				await UpdateSetIfRequired(publicCancellationToken);
			}
		}

		private DateTime YesterdayUtc()
		{
			return _localTimeService.LocalUtcNow - TimeSpanBuilder.Days(1);
		}

		private async Task UpdateSetIfRequired(IPublicCancellationToken publicCancellationToken)
		{
			// With a fresh cache and a set already held, a refresh does nothing.
			if (_set != null)
			{
				return;
			}
			var (collection, list) = await _brokerConfigurationFileService.LoadFromFileAsync(publicCancellationToken);
			if (list.Count == 0)
			{
				_logger.Info("Set is loaded from local storage");
				Set = collection.ToDictionary((IBrokerConfiguration c) => c.ImmutableSimplifiedName);
			}
			else
			{
				await DownloadStoreAndRaiseUpdated(publicCancellationToken);
			}
		}

		private async Task DownloadStoreAndRaiseUpdated(IPublicCancellationToken publicCancellationToken)
		{
			// When offline, it returns with Set and _lastCachedDate untouched, so a later network
			// change can retry.
			if (_networkStateProvider.NetworkState == NetworkState.Unavailable)
			{
				return;
			}
			try
			{
				_logger.Info("Attempt to download new broker configurations from: `" + _buildConfiguration.BrokerSettingsUrl + "`");
				string text = await _downloadService.DownloadPublicSettings(_buildConfiguration.BrokerSettingsUrl, publicCancellationToken);
				// The full JSON is logged only when test tools are enabled.
				if (_buildConfiguration.ShowTestTools)
				{
					_logger.Info("Following JSON content: was downloaded " + text);
				}
				if (text == null)
				{
					_logger.Info("Broker configuration is empty. Skip updating");
					return;
				}
				var (brokerConfigurations, list) = _deserializeAndTranslateBrokerConfigurationJsonService.Translate(text, _buildConfiguration is IDroidBuildConfiguration);
				if (list.Count == 0)
				{
					// The time is read before the write, but _lastCachedDate is updated only after
					// StoreAsync succeeds. A failed write therefore leaves the old timestamp and
					// goes to the catch, which clears Set.
					DateTime localNow = _localTimeService.LocalUtcNow;
					await _brokerConfigurationFileService.StoreAsync(text);
					_lastCachedDate = localNow;
					Dictionary<string, IBrokerConfiguration> configurations = brokerConfigurations.ToDictionary((IBrokerConfiguration c) => c.ImmutableSimplifiedName);
					// The precompiled keys are only used for the log below. Configurations missing
					// from the download do not change the new set.
					var source = _precompiledBrokerConfigurationSetProvider.Set.Keys;
					_logger.Info("Broker configurations json downloaded and translated. Full JSON content was logged if test tools are enabled.");
					Set = configurations;
					if (!source.All((string k) => configurations.Keys.Contains(k)))
					{
						_logger.Info("Application was compiled with following broker configurations: " + source.JoinToString(", ") + ". But received broker configurations: " + configurations.Keys.JoinToString(", "));
					}
				}
				else
				{
					_logger.Info("Errors occured while json processed: " + list.JoinToString(", "));
					// Clearing the set raises Changed only if a set was held before.
					Set = null;
				}
			}
			catch (Exception ex)
			{
				_publicSettingsGetRequestExceptionHandler.Handle(ex);
				// _lastCachedDate keeps its previous value, so the next refresh tries downloading
				// again, unless the earlier successful download is still under a day old.
				Set = null;
			}
		}

		/// <summary>
		/// Unsubscribes from both triggers; a refresh already in progress runs to completion.
		/// </summary>
		public void Dispose()
		{
			_tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.RemoveListener(this);
			_networkStateProvider.Changed -= OnNetworkStateProviderChanged;
		}
	}
}
