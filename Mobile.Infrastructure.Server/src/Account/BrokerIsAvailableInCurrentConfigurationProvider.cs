/*
 * Decides whether a broker, given by its immutable simplified name, may be used under the build's
 * cross-broker mode. With no cross-broker mode, only the build's own broker passes. In the big
 * mode, any broker in the configuration repository that is not flagged as excluded passes. In the
 * small mode, only brokers that share the build's broker's group name pass. The build
 * configuration and the repository set are read fresh on every call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.Parameters;
using Core.BrokerConfiguration;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Account
{
    [Export(InstanceKind.SingleInstance, typeof(IBrokerIsAvailableInCurrentConfigurationProvider))]
    public class BrokerIsAvailableInCurrentConfigurationProvider : IBrokerIsAvailableInCurrentConfigurationProvider
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;

        public BrokerIsAvailableInCurrentConfigurationProvider(IBuildConfiguration buildConfiguration, IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        public bool IsAvailable(string immutableSimplifiedBrokerName)
        {
            switch (_buildConfiguration.CrossBrokerType)
            {
                case CrossBrokerType.None:
                    return immutableSimplifiedBrokerName == _buildConfiguration.OriginalImmutableSimplifiedName;
                case CrossBrokerType.BigCrossBroker:
                    return IsAvailableInBigCrossBroker(immutableSimplifiedBrokerName);
                case CrossBrokerType.SmallCrossBroker:
                    return IsAvailableInSmallCrossBroker(immutableSimplifiedBrokerName);
                default:
                    // An unhandled CrossBrokerType value throws instead of quietly allowing or
                    // denying the broker.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private bool IsAvailableInBigCrossBroker(string accountBrokerName)
        {
            // TryGetValue makes an unknown name yield false rather than an exception.
            return _brokerConfigurationRepository.Set.TryGetValue(accountBrokerName, out var brokerConfiguration) && !brokerConfiguration.IsExcludedFromBigCrossBroker;
        }

        private bool IsAvailableInSmallCrossBroker(string accountBrokerName)
        {
            return GetCurrentGroupBrokerNames().Contains(accountBrokerName);
        }

        private IEnumerable<string> GetCurrentGroupBrokerNames()
        {
            // The build's own broker is read with the indexer, not TryGetValue, so it must exist
            // in the set for the small mode to work.
            var originalBrokerConfiguration = _brokerConfigurationRepository.Set[_buildConfiguration.OriginalImmutableSimplifiedName];
            // The build's broker matches its own group name, so it is always in the result.
            // Example: if the build's broker X is in group A, Y is in A and Z is in B, then X and
            // Y pass and Z does not.
            return _brokerConfigurationRepository.Set.Values
                .Where(b => b.CrossBrokerGroupName == originalBrokerConfiguration.CrossBrokerGroupName)
                .Select(b => b.ImmutableSimplifiedName);
        }
    }
}
