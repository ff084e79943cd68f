/*
 * Chooses the checkbox tree view model for a filter option by its runtime type.
 * SymbolAliasesOption gets a view model with a command that opens its alias list. Options
 * implementing IBrokerMessagesGroupOption get a group view model whose settings open
 * BrokerMessagesViewModel. Every other option gets the plain BlotterFilterOptionViewModel.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Blotter.Filter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    /// <summary>
    /// A new factory is created for each dependency that asks for one.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBlotterFilterOptionViewModelFactory))]
    public class BlotterFilterOptionViewModelFactory : IBlotterFilterOptionViewModelFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;

        public BlotterFilterOptionViewModelFactory(INavigationCommandFactory navigationCommandFactory,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _navigationCommandFactory = navigationCommandFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public ICheckBoxTreeItemViewModel Create(IFilterOption filterOption)
        {
            // Cases are tested top to bottom. SymbolAliasesOption is checked before the interface
            // case, so an object matching both would get the symbol aliases view model. Plain
            // TypeFilterOption and the other options fall to default.
            switch (filterOption)
            {
                case SymbolAliasesOption symbolAliasesOption:
                    return new BlotterSymbolAliasesOptionViewModel(symbolAliasesOption, _navigationCommandFactory);

                case IBrokerMessagesGroupOption brokerMessagesGroupOption:
                    // The settings page type is passed as a Type, and the group view model is
                    // built with both command factories.
                    return new BlotterFilterGroupWithSettingsViewModel(brokerMessagesGroupOption,
                                                                       typeof(BrokerMessagesViewModel),
                                                                       _navigationCommandFactory,
                                                                       _mobileRelayCommandFactory);

                default:
                    return new BlotterFilterOptionViewModel(filterOption);
            }
        }
    }
}
