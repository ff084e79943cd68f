using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Filter
{
    public interface IBlotterFilter
    {
        IReadOnlyList<BlotterItemType> ExcludedTypes { get; }

        /// <summary>The white-listed accounts this client knows.</summary>
        IReadOnlyList<ICIdTraderAccount> EnabledCIdTraderAccounts { get; }

        IReadOnlyList<ICIdTraderAccount> DisabledCIdTraderAccounts { get; }

        /// <summary>Every white-listed account, also those of other brokers.</summary>
        IReadOnlyList<BlotterFilterAccount> EnabledAccounts { get; }

        IReadOnlyList<BlotterFilterAccount> DisabledAccounts { get; }

        IReadOnlyList<string> TradingCentralAliases { get; }

        IReadOnlyList<string> AutochartistAliases { get; }

        IReadOnlyList<string> AssetNames { get; }

        /// <summary>Whether the messages of each broker, by name, are shown.</summary>
        IReadOnlyDictionary<string, bool> BrokerMessages { get; }

        string FormatForLogs();
    }
}
