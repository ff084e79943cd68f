/*
 * Decides whether a shared-account notification should be shown for an account. The answer depends
 * on the build's CrossBrokerType and on the broker configuration found for the account's
 * BrokerName.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Parameters;
using System.IO;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(ISharedAccountNotificationVisibilityCalculator))]
    public class SharedAccountNotificationVisibilityCalculator : ISharedAccountNotificationVisibilityCalculator
    {
        readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        readonly IBuildConfiguration _buildConfiguration;

        public SharedAccountNotificationVisibilityCalculator(IBuildConfiguration buildConfiguration, IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        public bool ShouldShow(ICIdTraderAccount account)
        {
            // An unknown BrokerName leaves brokerConfiguration null. Each case below handles that
            // differently.
            _brokerConfigurationRepository.Set.TryGetValue(account.BrokerName, out var brokerConfiguration);
            switch (_buildConfiguration.CrossBrokerType)
            {
                case CrossBrokerType.SingleBroker:
                    // Single broker: only accounts with no ParentAccountId whose broker is the
                    // build's own broker.
                    return !account.ParentAccountId.HasValue && account.BrokerName == _buildConfiguration.OriginalImmutableSimplifiedName;
                case CrossBrokerType.OnlyLinkedBrokersGroup:
                    // The group names must be equal. For an unknown account broker the right side
                    // is null, so it shows only if the build broker's group name is also null. The
                    // indexer expects the build's broker to be in the set.
                    return _brokerConfigurationRepository.Set[_buildConfiguration.OriginalImmutableSimplifiedName].CrossBrokerGroupName == brokerConfiguration?.CrossBrokerGroupName;
                case CrossBrokerType.Big:
                    // Big: any known broker not excluded from the big cross-broker group. Unknown
                    // brokers are never shown.
                    return brokerConfiguration != null && !brokerConfiguration.IsExcludedFromBigCrossBroker;
                default:
                    // Any other CrossBrokerType value throws InvalidDataException.
                    throw new InvalidDataException("Invalid CrossBrokerType");
            }
        }
    }
}
