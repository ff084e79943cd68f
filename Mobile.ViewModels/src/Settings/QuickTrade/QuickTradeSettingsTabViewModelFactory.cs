/*
 * Chooses and builds the quick trade settings tab variant. The singleton receives every dependency
 * that either variant needs once, stores them, and hands them on each time Create is called. The
 * build configuration's Elronex flag decides the variant. The Elronex tab gets the tolerance
 * settings service, and the generic tab gets the market range factory instead. Both variants share
 * the same repository, quick trade service, stop loss and take profit factories, persistence
 * service, picker command factory, option factory and validation adapter factory.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    [Export(typeof(IQuickTradeSettingsTabViewModelFactory), kind: InstanceKind.Singleton)]
    public sealed class QuickTradeSettingsTabViewModelFactory : IQuickTradeSettingsTabViewModelFactory
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Used only when the generic variant is built.
        /// </summary>
        private readonly IFactory<IQuickTradeMarketRangeViewModel> _quickTradeSettingsMarketRangeViewModelFactory;
        private readonly IFactory<IQuickTradeStopLossViewModel> _quickTradeSettingsStopLossViewModelFactory;
        private readonly IFactory<IQuickTradeTakeProfitViewModel> _quickTradeSettingsTakeProfitViewModelFactory;
        private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;
        private readonly IPersistenceService _persistenceService;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        /// <summary>
        /// Only the Elronex variant uses this.
        /// </summary>
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// Only stores its arguments; no tab exists until Create is called.
        /// </summary>
        public QuickTradeSettingsTabViewModelFactory(
            IBuildConfiguration buildConfiguration,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IQuickTradeService quickTradeService,
            IFactory<IQuickTradeMarketRangeViewModel> quickTradeSettingsMarketRangeViewModelFactory,
            IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
            IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
            IPersistenceService persistenceService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
        {
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _quickTradeService = quickTradeService;
            _quickTradeSettingsMarketRangeViewModelFactory = quickTradeSettingsMarketRangeViewModelFactory;
            _quickTradeSettingsStopLossViewModelFactory = quickTradeSettingsStopLossViewModelFactory;
            _quickTradeSettingsTakeProfitViewModelFactory = quickTradeSettingsTakeProfitViewModelFactory;
            _persistenceService = persistenceService;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _listOptionViewModelsFactory = listOptionViewModelsFactory;
            _validationAdapterFactory = validationAdapterFactory;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
        }

        /// <summary>
        /// Nothing is cached, so every call returns a new independent tab. Each new tab subscribes
        /// to the service and repository events in its base constructor.
        /// </summary>
        public IQuickTradeSettingsTabViewModel Create()
        {
            // The build configuration, not the current broker configuration, picks the variant.
            // The Elronex variant receives the tolerance settings service and no market range
            // factory.
            if (_buildConfiguration.IsElronexBroker)
            {
                // Argument order differs from the generic variant: the tolerance service comes
                // third, before the stop loss factory.
                return new ElronexQuickTradeSettingsTabViewModel(
                    _brokerConfigurationRepository,
                    _quickTradeService,
                    _quickTradeCheckToleranceSettingsService,
                    _quickTradeSettingsStopLossViewModelFactory,
                    _quickTradeSettingsTakeProfitViewModelFactory,
                    _persistenceService,
                    _pickerNavigationCommandFactory,
                    _listOptionViewModelsFactory,
                    _validationAdapterFactory);
            }

            // Reached whenever the Elronex flag is false. Here the market range factory takes the
            // third slot.
            return new GenericQuickTradeSettingsTabViewModel(
                _brokerConfigurationRepository,
                _quickTradeService,
                _quickTradeSettingsMarketRangeViewModelFactory,
                _quickTradeSettingsStopLossViewModelFactory,
                _quickTradeSettingsTakeProfitViewModelFactory,
                _persistenceService,
                _pickerNavigationCommandFactory,
                _listOptionViewModelsFactory,
                _validationAdapterFactory);
        }
    }
}
