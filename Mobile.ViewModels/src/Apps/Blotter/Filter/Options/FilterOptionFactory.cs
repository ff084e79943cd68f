/*
 * Builds the concrete filter options used by the blotter filter screens, each bound to the
 * IMutableFilter passed in by the caller. The factory itself holds the build configuration and the
 * broker short-title repository and passes them to the options that need them. Each call returns a
 * new instance. AccountFilterOption and BrokerMessageFilterOption subscribe to the repository on
 * construction, so their owners must dispose them.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    /// <summary>
    /// The container creates a new factory for each dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFilterOptionFactory))]
    public class FilterOptionFactory : IFilterOptionFactory
    {
        private readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        private readonly IBuildConfiguration _buildConfiguration;

        public FilterOptionFactory(IBuildConfiguration buildConfiguration,
                                   IBrokerShortTitleRepository brokerShortTitleRepository)
        {
            _buildConfiguration = buildConfiguration;
            _brokerShortTitleRepository = brokerShortTitleRepository;
        }

        /// <summary>
        /// All given types are toggled together as one checkbox; calling with no types yields an
        /// option over an empty array.
        /// </summary>
        public IFilterOption CreateTypeOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes)
        {
            return new TypeFilterOption(filter, title, itemTypes);
        }

        /// <summary>
        /// The single item type is kept on the option so its view model can pick the alias page.
        /// </summary>
        public IFilterOption CreateSymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType)
        {
            return new SymbolAliasesOption(filter, title, itemType);
        }

        /// <summary>
        /// Title comes from the alias name once, at construction.
        /// </summary>
        public IFilterOption CreateSymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType)
        {
            return new SymbolAliasOption(filter, symbolAlias, itemType);
        }

        /// <summary>
        /// Title format depends on the build configuration's cross-broker type.
        /// </summary>
        public IFilterOption CreateAccountOption(IMutableFilter filter, ICIdTraderAccount tradingAccount)
        {
            return new AccountFilterOption(filter, tradingAccount, _buildConfiguration, _brokerShortTitleRepository);
        }

        /// <summary>
        /// settingsVisible is stored as given on the option.
        /// </summary>
        public IFilterOption CreateBrokerMessagesGroupOption(IMutableFilter filter,
                                                             string title,
                                                             bool settingsVisible,
                                                             params BlotterItemType[] itemTypes)
        {
            return new BrokerMessagesGroupOption(filter, title, settingsVisible, itemTypes);
        }

        /// <summary>
        /// Option keyed by broker name; one is built per distinct broker on the broker messages
        /// page.
        /// </summary>
        public IFilterOption CreateBrokerMessageFilterOption(IMutableFilter filter, string brokerName)
        {
            return new BrokerMessageFilterOption(filter, brokerName, _brokerShortTitleRepository);
        }
    }
}
