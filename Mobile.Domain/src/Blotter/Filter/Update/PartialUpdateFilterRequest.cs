/*
 * Carries a partial blotter filter change. Each property left null keeps the stored value when
 * merged, while BrokerMessages entries are applied key by key over the stored ones.
 */
using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public sealed class PartialUpdateFilterRequest : IPartialUpdateFilterRequest
    {
        /// <summary>
        /// An empty list, unlike null, replaces the stored value with nothing.
        /// </summary>
        public IReadOnlyList<BlotterItemType> ExcludedTypes { get; set; }

        public IReadOnlyList<ICIdTraderAccount> EnabledAccounts { get; set; }

        public IReadOnlyList<ICIdTraderAccount> DisabledAccounts { get; set; }

        public IReadOnlyCollection<string> TradingCentralAliases { get; set; }

        public IReadOnlyCollection<string> AutochartistAliases { get; set; }

        public IReadOnlyDictionary<string, bool> BrokerMessages { get; set; }
    }
}
