/*
 * Fills outgoing blotter filter lists from domain data. The trading-account lists depend on
 * whether the build is cross-broker, and broker messages are copied one to one. Every method
 * appends to a list the caller already owns and never clears it, so the caller decides what the
 * list holds beforehand.
 */
using System.Collections.Generic;
using System.Linq;
using Core.BrokerConfiguration.Extensions;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, ImplementsInterface = typeof(ICrossBrokerBlotterFilterTranslatorHelper))]
    public class CrossBrokerBlotterFilterTranslatorHelper : ICrossBrokerBlotterFilterTranslatorHelper
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public CrossBrokerBlotterFilterTranslatorHelper(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Chooses one of two strategies. When CrossBrokerType is None, the previous filter
        /// accounts from other brokers are kept and the current domain accounts are added. In any
        /// other mode, only the domain accounts are used and currentAccounts is ignored.
        /// </summary>
        public void TranslateTradingAccountsToProto(List<ProtoBlotterTradingAccount> newProtoAccounts, IEnumerable<BlotterFilterAccount> currentAccounts, IEnumerable<ICIdTraderAccount> domainAccounts)
        {
            if (_buildConfiguration.CrossBrokerType == Core.BrokerConfiguration.CrossBrokerType.None)
            {
                TranslateTradingAccountsForNotCrossBroker(newProtoAccounts, currentAccounts, domainAccounts);
                // The return stops the cross-broker path from also running, which would add the
                // domain accounts a second time.
                return;
            }

            TranslateTradingAccountsForCrossBroker(newProtoAccounts, domainAccounts);
        }

        /// <summary>
        /// Each dictionary entry becomes one message, with the key as BrokerName and the value as
        /// IsEnabled, in the dictionary's enumeration order. An empty dictionary adds nothing.
        /// </summary>
        public void TranslateBrokerMessagesToProto(List<ProtoBlotterFilterBrokerMessage> newProtoBrokerMessages, IReadOnlyDictionary<string, bool> domainBrokerMessages)
        {
            newProtoBrokerMessages.AddRange(domainBrokerMessages.Select(brokerMessage => new ProtoBlotterFilterBrokerMessage()
            {
                BrokerName = brokerMessage.Key,
                IsEnabled = brokerMessage.Value
            }));
        }

        /// <summary>
        /// Example: if the build's broker is A and currentAccounts holds accounts from A and B, the
        /// B accounts are kept and the A accounts are dropped. Then every domain account is added
        /// after them, so this build's broker is described only by the domain list.
        /// </summary>
        private void TranslateTradingAccountsForNotCrossBroker(List<ProtoBlotterTradingAccount> newProtoAccounts, IEnumerable<BlotterFilterAccount> currentAccounts, IEnumerable<ICIdTraderAccount> domainAccounts)
        {
            string originalBrokerName = _buildConfiguration.OriginalImmutableSimplifiedName;

            // The comparison uses ordinal string equality, so broker names must match exactly,
            // including case.
            var protoAccounts = currentAccounts
               .Where(a => a.BrokerName != originalBrokerName)
               .Select(a => CreateProtoTradingAccount(a.TraderLogin, a.BrokerName, a.Environment))
               .ToArray();

            newProtoAccounts.AddRange(protoAccounts);

            var activeProtoAccounts = domainAccounts
                .Select(a => CreateProtoTradingAccount(a.TraderLogin, a.BrokerName, a.Environment))
                .ToArray();

            newProtoAccounts.AddRange(activeProtoAccounts);
        }

        private static void TranslateTradingAccountsForCrossBroker(List<ProtoBlotterTradingAccount> newProtoAccounts, IEnumerable<ICIdTraderAccount> domainAccounts)
        {
            // ToArray runs the projection once before AddRange.
            var protoAccounts = domainAccounts.Select(a => CreateProtoTradingAccount(a.TraderLogin, a.BrokerName, a.Environment)).ToArray();
            newProtoAccounts.AddRange(protoAccounts);
        }

        private static ProtoBlotterTradingAccount CreateProtoTradingAccount(long traderLogin, string brokerName, string environment)
        {
            return new ProtoBlotterTradingAccount()
            {
                TraderLogin = traderLogin,
                BrokerName = brokerName,
                Environment = environment
            };
        }
    }
}
