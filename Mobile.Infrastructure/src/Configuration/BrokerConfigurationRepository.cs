/*
 * Picks the broker configuration the app uses and the dictionary of configurations it is chosen
 * from, which is the received (dynamic) set when one exists and the precompiled set otherwise. The
 * constructor, which asserts it runs on the main thread, subscribes to dynamic set changes, set
 * receipt, trading account info updates and login, then computes both values. Every handler
 * recomputes the current configuration first and then the set. Ordinary changes raise events only
 * when a value differs, while a received set raises both unconditionally. Dispose detaches the
 * same four handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Configuration
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IBrokerConfigurationRepository))]
    public sealed class BrokerConfigurationRepository : IBrokerConfigurationRepository, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BrokerConfigurationRepository));
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IDynamicBrokerConfigurationSetProvider _dynamicBrokerConfigurationSetProvider;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly IPrecompiledBrokerConfigurationSetProvider _precompiledBrokerConfigurationSetProvider;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        /// <summary>
        /// Assigned in the constructor and afterwards only by UpdateCurrentBrokerConfiguration,
        /// when the newly selected configuration differs or an update is forced.
        /// </summary>
        private IBrokerConfiguration _currentBrokerConfiguration;

        public BrokerConfigurationRepository(IBuildConfiguration buildConfiguration,
                                             IPrecompiledBrokerConfigurationSetProvider precompiledBrokerConfigurationSetProvider,
                                             ITradingAccountInfoRepository tradingAccountInfoRepository,
                                             ILastLoggedInUserInformationService lastLoggedInUserInformationService,
                                             IDynamicBrokerConfigurationSetProvider dynamicBrokerConfigurationSetProvider,
                                             ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            ThreadAssert.IsMain();

            _buildConfiguration = buildConfiguration;
            _precompiledBrokerConfigurationSetProvider = precompiledBrokerConfigurationSetProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _dynamicBrokerConfigurationSetProvider = dynamicBrokerConfigurationSetProvider;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;

            // Changed goes through the comparing update, while BrokerConfigurationSetReceived
            // forces both change events even when the newly received set equals the old one.
            _dynamicBrokerConfigurationSetProvider.Changed += Update;
            _dynamicBrokerConfigurationSetProvider.BrokerConfigurationSetReceived += UpdateAndForceNotify;

            _tradingAccountInfoRepository.TradingAccountInfo.Updated += Update;

            _cIdMainConnectionStatusProvider.LoggedIn += UpdateOnLoggedIn;

            // GetBrokerConfiguration reads the set through GetSet rather than the Set property, so
            // it works here even though Set is assigned only on the next line.
            _currentBrokerConfiguration = GetBrokerConfiguration();

            Set = GetSet();
        }

        public IBrokerConfiguration CurrentBrokerConfiguration => _currentBrokerConfiguration;
        public Dictionary<string, IBrokerConfiguration> Set { get; private set; }

        /// <summary>
        /// Until this is true, Set and all lookups use the precompiled set.
        /// </summary>
        public bool IsDynamicConfigurationReceived => _dynamicBrokerConfigurationSetProvider.Set != null;

        public event Action CurrentBrokerConfigurationChanged;
        public event Action SetChanged;

        private void UpdateOnLoggedIn(CIdLoggedInEventArgs _)
        {
            Update();
        }

        private void UpdateCurrentBrokerConfiguration(bool forceNotify)
        {
            var newCurrentBrokerConfiguration = GetBrokerConfiguration();
            // The old value's Equals decides, so a lookup that returns an equal configuration
            // raises nothing unless forced. For example, an account update that keeps the same
            // broker name leaves the event silent.
            if (forceNotify || !_currentBrokerConfiguration.Equals(newCurrentBrokerConfiguration))
            {
                _logger.Info($"Apply another broker configuration for broker with immutable simplified name: `{newCurrentBrokerConfiguration.ImmutableSimplifiedName}`");

                _currentBrokerConfiguration = newCurrentBrokerConfiguration;
                CurrentBrokerConfigurationChanged.Raise();
            }
        }

        private void UpdateSet(bool forceNotify)
        {
            var newSet = GetSet();
            // On a forced update Set is replaced and SetChanged raised even when AreEqual reports
            // the dictionaries as equal.
            if (forceNotify || !Set.AreEqual(newSet))
            {
                Set = newSet;
                SetChanged.Raise();
            }
        }

        /// <summary>
        /// Tries names in order against GetSet: the trading account's broker name, then the last
        /// logged-in broker name (only when the account has no broker name at all), then the
        /// build's original name. For example, if the account's broker is missing from the set, the
        /// last logged-in name is skipped and the lookup goes straight to the original name after
        /// logging the keys.
        /// </summary>
        private IBrokerConfiguration GetBrokerConfiguration()
        {
            var set = GetSet();

            var brokerName = _tradingAccountInfoRepository.TradingAccountInfo.BrokerName;
            if (brokerName != null)
            {
                if (set.TryGetValue(brokerName, out var brokerConfiguration))
                    return brokerConfiguration.NotNull();

                _logger.Info($"Account broker name: {brokerName.ToStringOrNullValue()}.");
                _logger.Info($"Configurations: {set.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()} ");

                _logger.Info($"Received configurations: {_dynamicBrokerConfigurationSetProvider.Set?.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()} ");
                _logger.Info($"Precompiled configurations: {_precompiledBrokerConfigurationSetProvider.Set.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()}");
                _logger.DevError("Can not find broker settings for current account.");
            }
            else
            {
                brokerName = _lastLoggedInUserInformationService.BrokerName;
                if (brokerName != null && set.TryGetValue(brokerName, out var brokerConfiguration2))
                    return brokerConfiguration2.NotNull();

                _logger.Info($"Can not find settings for last logged in broker {brokerName.ToStringOrNullValue()}.");
            }

            // Reached whenever the earlier lookups failed. The original name is looked up in the
            // current set, which may be the dynamic one.
            brokerName = _buildConfiguration.OriginalImmutableSimplifiedName;
            if (set.TryGetValue(brokerName, out var brokerConfiguration3))
                return brokerConfiguration3.NotNull();

            _logger.Info($"Original broker name: {brokerName.ToStringOrNullValue()}.");
            _logger.Info($"Configurations: {set.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()} ");

            _logger.Info($"Received configurations: {_dynamicBrokerConfigurationSetProvider.Set?.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()} ");
            _logger.Info($"Precompiled configurations: {_precompiledBrokerConfigurationSetProvider.Set.Keys.Select(k => k.ToStringOrNullValue()).JoinToString()}");
            _logger.DevError("Can not find settings of original broker.");

            // Last resort bypasses the dynamic set and indexes the precompiled set directly. The
            // Dictionary indexer throws KeyNotFoundException if the original name is absent there
            // too.
            return _precompiledBrokerConfigurationSetProvider.Set[_buildConfiguration.OriginalImmutableSimplifiedName];
        }

        private Dictionary<string, IBrokerConfiguration> GetSet()
        {
            // A non-null dynamic set always wins, even if it lacks the brokers looked up above.
            return _dynamicBrokerConfigurationSetProvider.Set ?? _precompiledBrokerConfigurationSetProvider.Set;
        }

        /// <summary>
        /// The current configuration is updated before Set, so CurrentBrokerConfigurationChanged
        /// handlers that read Set still see the previous dictionary.
        /// </summary>
        private void Update()
        {
            UpdateCurrentBrokerConfiguration(forceNotify: false);
            UpdateSet(forceNotify: false);
        }

        private void UpdateAndForceNotify()
        {
            UpdateCurrentBrokerConfiguration(forceNotify: true);
            UpdateSet(forceNotify: true);
        }

        public void Dispose()
        {
            _dynamicBrokerConfigurationSetProvider.Changed -= Update;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= Update;
            _dynamicBrokerConfigurationSetProvider.BrokerConfigurationSetReceived -= UpdateAndForceNotify;
            _cIdMainConnectionStatusProvider.LoggedIn -= UpdateOnLoggedIn;
        }
    }
}
