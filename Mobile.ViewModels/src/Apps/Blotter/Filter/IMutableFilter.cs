/*
 * Contract for an editable blotter filter. It offers read-only views of the excluded item types,
 * the enabled and disabled accounts, the accounts in their filter order, the two symbol alias sets
 * and the broker message flags. Each kind of option has a get and set pair. A parameterless
 * Changed event is raised on changes, and Merge combines a domain filter into this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IMutableFilter
    {
        IReadOnlyList<BlotterItemType> ExcludedTypes { get; }
        IReadOnlyList<ICIdTraderAccount> EnabledAccounts { get; }
        IReadOnlyList<ICIdTraderAccount> DisabledAccounts { get; }
        /// <summary>
        /// As an IOrderedEnumerable, callers can chain ThenBy onto the ordering the implementation
        /// already applied.
        /// </summary>
        IOrderedEnumerable<ICIdTraderAccount> FilterAccounts { get; }
        IReadOnlyCollection<string> TradingCentralAliases { get; }
        IReadOnlyCollection<string> AutochartistAliases { get; }
        IReadOnlyDictionary<string, bool> BrokerMessages { get; }

        /// <summary>
        /// A single bool answers for the whole set of item types, so one option can stand for
        /// several types.
        /// </summary>
        bool GetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes);
        void SetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes, bool value);
        bool GetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias);
        void SetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias, bool value);
        bool GetBrokerMessageValue(string brokerName);
        void SetBrokerMessageValue(string brokerName, bool value);

        event Action Changed;

        /// <summary>
        /// An account is matched by login, broker name and environment taken together.
        /// </summary>
        bool GetAccountEnability(long traderLogin, string brokerName, string environment);
        void SetAccountEnability(long traderLogin, string brokerName, string environment, bool value);
        void Merge(IBlotterFilter filter);
    }
}
