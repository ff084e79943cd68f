/*
 * An immutable snapshot of blotter filter settings: excluded item types, enabled and disabled
 * accounts in two forms, source aliases, asset names and broker message switches. The constructor
 * copies every sequence except the broker message dictionary into an array. Later changes to the
 * caller's collections therefore cannot alter those lists, and lazy queries are not enumerated
 * again. FormatForLogs turns the snapshot into one line of text.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Filter
{
    public sealed class BlotterFilter : IBlotterFilter
    {
        public BlotterFilter(IEnumerable<BlotterItemType> excludedTypes, IEnumerable<ICIdTraderAccount> enabledCIdTraderAccounts,
            IEnumerable<ICIdTraderAccount> disabledCIdTraderAccounts, IEnumerable<BlotterFilterAccount> enabledAccounts,
            IEnumerable<BlotterFilterAccount> disabledAccounts, IEnumerable<string> tradingCentralAliases, IEnumerable<string> autochartistAliases,
            IEnumerable<string> assetNames, IReadOnlyDictionary<string, bool> brokerMessages)
        {
            // ToArray throws on a null argument, so every sequence must be passed, even if it is
            // empty.
            ExcludedTypes = excludedTypes.ToArray();
            EnabledCIdTraderAccounts = enabledCIdTraderAccounts.ToArray();
            DisabledCIdTraderAccounts = disabledCIdTraderAccounts.ToArray();
            EnabledAccounts = enabledAccounts.ToArray();
            DisabledAccounts = disabledAccounts.ToArray();
            TradingCentralAliases = tradingCentralAliases.ToArray();
            AutochartistAliases = autochartistAliases.ToArray();
            AssetNames = assetNames.ToArray();
            // The dictionary is kept by reference, unlike the lists, so changes its owner makes
            // show through.
            BrokerMessages = brokerMessages;
        }

        public IReadOnlyList<BlotterItemType> ExcludedTypes { get; }

        public IReadOnlyList<ICIdTraderAccount> EnabledCIdTraderAccounts { get; }

        public IReadOnlyList<ICIdTraderAccount> DisabledCIdTraderAccounts { get; }

        public IReadOnlyList<BlotterFilterAccount> EnabledAccounts { get; }

        public IReadOnlyList<BlotterFilterAccount> DisabledAccounts { get; }

        public IReadOnlyList<string> TradingCentralAliases { get; }

        public IReadOnlyList<string> AutochartistAliases { get; }

        public IReadOnlyList<string> AssetNames { get; }

        public IReadOnlyDictionary<string, bool> BrokerMessages { get; }

        /// <summary>
        /// The two trader-account lists are left out of the log text.
        /// </summary>
        public string FormatForLogs()
        {
            // Each account prints as login/broker/environment, and accounts are joined by commas
            // with no spaces.
            string FormatAccounts(IEnumerable<BlotterFilterAccount> accounts) =>
                string.Join(",", accounts.Select(a => $"{a.TraderLogin}/{a.BrokerName}/{a.Environment}"));

            // Empty lists print as [], and two excluded types give "ExcludedTypes:
            // [LoginItem,BrokerMessage]". Broker message switches print as key=value, so one
            // switch turned off appears as "[key=False]".
            return $"ExcludedTypes: [{string.Join(",", ExcludedTypes)}]; " +
                   $"EnabledAccounts: [{FormatAccounts(EnabledAccounts)}]; " +
                   $"DisabledAccounts: [{FormatAccounts(DisabledAccounts)}]; " +
                   $"TradingCentral: [{string.Join(",", TradingCentralAliases)}]; " +
                   $"Autochartist: [{string.Join(",", AutochartistAliases)}]; " +
                   $"Assets: [{string.Join(",", AssetNames)}]; " +
                   $"BrokerMessages: [{string.Join(",", BrokerMessages.Select(m => $"{m.Key}={m.Value}"))}]";
        }
    }
}
