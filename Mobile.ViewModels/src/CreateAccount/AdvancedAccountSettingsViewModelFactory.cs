/*
 * Singleton factory that holds the shared services and builds one AdvancedAccountSettingsViewModel
 * per call. Create supplies what differs for each account form: settings, leverage source, default
 * leverage provider and properties storage. Each result must be disposed by its owner, because it
 * subscribes to events on the shared broker configuration repository.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.PickerPage;

namespace Mobile.ViewModels.CreateAccount
{
    [Export(InstanceKind.Singleton, typeof(IAdvancedAccountSettingsViewModelFactory))]
    public class AdvancedAccountSettingsViewModelFactory : IAdvancedAccountSettingsViewModelFactory
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly IMobileRelayCommandFactory _relayCommandFactory;

        public AdvancedAccountSettingsViewModelFactory(IBrokerConfigurationRepository brokerConfigurationRepository, 
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory, 
            IMobileRelayCommandFactory relayCommandFactory)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _listOptionViewModelsFactory = listOptionViewModelsFactory;
            _relayCommandFactory = relayCommandFactory;
        }

        /// <summary>
        /// Argument order differs from the constructor's, where propertiesStorage comes before the
        /// repository and the provider.
        /// </summary>
        public IAdvancedAccountSettingsViewModel Create(ICreateAccountSettings settings, IValueSource<int[]> leveragesValueSource, ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider, 
            ICreateAccountPropertiesStorage propertiesStorage)
        {
            return new AdvancedAccountSettingsViewModel(settings, leveragesValueSource, propertiesStorage, _brokerConfigurationRepository,  createAccountDefaultLeverageProvider, _pickerNavigationCommandFactory,  _listOptionViewModelsFactory, _relayCommandFactory);
        }
    }
}
