/*
 * Builds the quick trade settings tab that adds one market range editor to the mode, stop loss and
 * take profit state that the base class handles. The constructor passes every other dependency
 * straight to the base and must run on the main thread. Dispose releases the market range editor
 * before the base releases its own fields, event handlers and child view models.
 */
using Core.Container;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Parameters;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    /// <summary>
    /// Quick trade settings tab for builds that are not the Elronex broker. It adds a market range
    /// editor to the state shared through the base class.
    /// </summary>
    public sealed class GenericQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IGenericQuickTradeSettingsTabViewModel
    {
        public GenericQuickTradeSettingsTabViewModel(
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IQuickTradeService quickTradeService,
            IFactory<IQuickTradeMarketRangeViewModel> quickTradeSettingsMarketRangeViewModelFactory,
            IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
            IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
            IPersistenceService persistenceService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(
                  brokerConfigurationRepository,
                  quickTradeService,
                  quickTradeSettingsStopLossViewModelFactory,
                  quickTradeSettingsTakeProfitViewModelFactory,
                  persistenceService,
                  pickerNavigationCommandFactory,
                  listOptionViewModelsFactory,
                  validationAdapterFactory)
        {
            // Checked after the base constructor has run its own main-thread check and subscribed
            // to the service events.
            ThreadAssert.IsMain();

            // The tab owns this editor and disposes it in Dispose.
            MarketRangeViewModel = quickTradeSettingsMarketRangeViewModelFactory.Create();
        }

        public IQuickTradeMarketRangeViewModel MarketRangeViewModel { get; }

        public override void Dispose()
        {
            // Released before base.Dispose, so the derived part is torn down before the shared
            // part.
            MarketRangeViewModel.Dispose();

            base.Dispose();
        }
    }
}
