/*
 * Creates filter options, each tied to the mutable filter passed in. The options filter by item
 * types, by a symbol alias group or a single alias, by trading account, by a broker messages
 * group, or by a single broker name.
 */
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public interface IFilterOptionFactory
    {
        /// <summary>
        /// The params array lets one option cover several item types passed inline.
        /// </summary>
        IFilterOption CreateTypeOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes);
        IFilterOption CreateSymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType);
        IFilterOption CreateSymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType);
        IFilterOption CreateAccountOption(IMutableFilter filter, ICIdTraderAccount tradingAccount);

        IFilterOption CreateBrokerMessagesGroupOption(
            IMutableFilter filter,
            string title,
            bool settingsVisible,
            params BlotterItemType[] itemTypes);

        IFilterOption CreateBrokerMessageFilterOption(
            IMutableFilter filter,
            string brokerName);
    }
}
