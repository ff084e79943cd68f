using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Filter.Update
{
    /// <summary>The parts of the filter this client edits; a null part leaves the stored one as it is.</summary>
    public interface IPartialUpdateFilterRequest
    {
        IReadOnlyList<BlotterItemType> ExcludedTypes { get; }

        IReadOnlyList<ICIdTraderAccount> EnabledAccounts { get; }

        IReadOnlyList<ICIdTraderAccount> DisabledAccounts { get; }

        IReadOnlyCollection<string> TradingCentralAliases { get; }

        IReadOnlyCollection<string> AutochartistAliases { get; }

        /// <summary>Overrides the stored value of each broker it names.</summary>
        IReadOnlyDictionary<string, bool> BrokerMessages { get; }
    }
}
