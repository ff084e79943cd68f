using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(InstanceKind.Singleton, typeof(IBlotterFilterTranslator))]
    public class BlotterFilterTranslator : IBlotterFilterTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterFilterTranslator");

        private readonly ICrossBrokerBlotterFilterTranslatorHelper _crossBrokerBlotterFilterTranslatorHelper;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IBlotterTranslatorsMap _translatorsMap;

        public BlotterFilterTranslator(IBlotterTranslatorsMap translatorsMap, ILoginableLinkedAccountRepository loginableLinkedAccountRepository, ICrossBrokerBlotterFilterTranslatorHelper crossBrokerBlotterFilterTranslatorHelper)
        {
            _translatorsMap = translatorsMap;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _crossBrokerBlotterFilterTranslatorHelper = crossBrokerBlotterFilterTranslatorHelper;
        }

        [Pure]
        public IBlotterFilter ToDomain([CanBeNull] ProtoBlotterFilter protoFilter)
        {
            // A missing filter is replaced by an empty message, so every list below is empty and
            // the domain filter excludes nothing.
            if (protoFilter == null) protoFilter = new ProtoBlotterFilter();

            var excludedTypes = _translatorsMap.ToDomainTypes(protoFilter.ExcludedTypes).ToList();

            // These arrays hold only repository accounts that match a proto entry on login, broker
            // and environment. A proto entry with no matching loginable account is left out here
            // but still appears in the enabled or disabled account arrays below.
            var tradingAccountWhiteList = CreateCIdTraderAccounts(protoFilter.TradingAccountWhiteList);
            var tradingAccountBlackList = CreateCIdTraderAccounts(protoFilter.TradingAccountBlackList);

            var enabledAccounts = protoFilter.TradingAccountWhiteList.Select(a => new BlotterFilterAccount(a.TraderLogin, a.BrokerName, a.Environment))
                .ToArray();
            var disabledAccounts = protoFilter.TradingAccountBlackList.Select(a => new BlotterFilterAccount(a.TraderLogin, a.BrokerName, a.Environment))
                .ToArray();

            // Broker names become dictionary keys, so a message listing the same broker twice
            // makes ToDictionary throw ArgumentException.
            var brokerMessages = protoFilter.BrokerMessage.ToDictionary(m => m.BrokerName, m => m.IsEnabled);

            IBlotterFilter domainFilter = new BlotterFilter(excludedTypes, tradingAccountWhiteList, tradingAccountBlackList,
                enabledAccounts, disabledAccounts,
                protoFilter.TradingCentralSymbols, protoFilter.AutochartistSymbols, protoFilter.Assets, brokerMessages);

            _logger.Info("Translated domain filter: " + domainFilter.FormatForLogs());
            return domainFilter;
        }

        public ProtoBlotterFilter ToProto(IBlotterFilter domainFilter)
        {
            _logger.Info("Original domain filter: " + domainFilter.FormatForLogs());

            var excludedBlotterItemTypes = _translatorsMap.ToProtoTypes(domainFilter.ExcludedTypes);

            var protoFilter = new ProtoBlotterFilter();
            protoFilter.ExcludedTypes.AddRange(excludedBlotterItemTypes);
            protoFilter.AutochartistSymbols.AddRange(domainFilter.AutochartistAliases);
            protoFilter.TradingCentralSymbols.AddRange(domainFilter.TradingCentralAliases);
            protoFilter.Assets.AddRange(domainFilter.AssetNames);

            // The helper writes directly into the repeated fields of protoFilter, so these lists
            // must be filled before the duplicate checks below read them.
            _crossBrokerBlotterFilterTranslatorHelper.TranslateBrokerMessagesToProto(protoFilter.BrokerMessage, domainFilter.BrokerMessages);
            _crossBrokerBlotterFilterTranslatorHelper.TranslateTradingAccountsToProto(protoFilter.TradingAccountWhiteList, domainFilter.EnabledAccounts, domainFilter.EnabledCIdTraderAccounts);
            _crossBrokerBlotterFilterTranslatorHelper.TranslateTradingAccountsToProto(protoFilter.TradingAccountBlackList, domainFilter.DisabledAccounts, domainFilter.DisabledCIdTraderAccounts);

            // Accounts count as duplicates when GetDistinctFactor gives the same key. For example,
            // two entries with login 123, broker X and environment Live both give "123:X:Live", so
            // a list of three such entries plus one other shrinks to two.
            var distinctAccounts = protoFilter.TradingAccountWhiteList.DistinctByObsolete(GetDistinctFactor).ToArray();
            // The list is rewritten only when the count dropped, which leaves a list without
            // duplicates untouched and unlogged.
            if (protoFilter.TradingAccountWhiteList.Count != distinctAccounts.Length)
            {
                protoFilter.TradingAccountWhiteList.Clear();
                protoFilter.TradingAccountWhiteList.AddRange(distinctAccounts);
                _logger.DevError("CTXM-12037 ToProto: Duplicated accounts in whitelist detected. Fixed.");
            }
            // The blacklist gets the same treatment, keyed the same way but checked on its own, so
            // an account can still appear in both lists.
            var distinctDisabledAccounts = protoFilter.TradingAccountBlackList.DistinctByObsolete(GetDistinctFactor).ToArray();
            if (protoFilter.TradingAccountBlackList.Count != distinctDisabledAccounts.Length)
            {
                protoFilter.TradingAccountBlackList.Clear();
                protoFilter.TradingAccountBlackList.AddRange(distinctDisabledAccounts);
                _logger.DevError("CTXM-12037 ToProto: Duplicated accounts in blacklist detected. Fixed.");
            }

            return protoFilter;
        }

        private ICIdTraderAccount[] CreateCIdTraderAccounts(IEnumerable<ProtoBlotterTradingAccount> protoAccounts)
        {
            // Each repository account is tested against every proto entry, so the cost grows with
            // the product of the two counts. The result keeps the repository's order, not the
            // proto order.
            return _loginableLinkedAccountRepository.Accounts.Where(a => protoAccounts.Any(proto => IsSameAccount(proto, a))).ToArray();
        }

        private static bool IsSameAccount(ProtoBlotterTradingAccount protoAccount, ICIdTraderAccount cIdTraderAccount)
        {
            // All three fields must match. Login alone is not enough because the same login can
            // exist at different brokers or environments.
            return protoAccount.TraderLogin == cIdTraderAccount.TraderLogin &&
                   protoAccount.BrokerName == cIdTraderAccount.BrokerName &&
                   protoAccount.Environment == cIdTraderAccount.Environment;
        }

        private static string GetDistinctFactor(ProtoBlotterTradingAccount protoBlotterTradingAccount)
        {
            // Colons join the three fields into one comparison key for DistinctByObsolete.
            return protoBlotterTradingAccount.TraderLogin + ":" + protoBlotterTradingAccount.BrokerName + ":" + protoBlotterTradingAccount.Environment;
        }
    }
}
