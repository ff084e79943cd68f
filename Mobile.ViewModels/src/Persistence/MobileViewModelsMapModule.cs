/*
 * Collects the memento maps of the view-model layer into one module by registering a factory for
 * each map class. Maps from many features sit side by side here: authentication, order sizing,
 * chart settings, color picking, quick trade, history filters, price alerts and account creation.
 * Relative names such as Mementoes or Services.QuickTrade resolve through the enclosing
 * namespaces, so they point into Mobile.ViewModels.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// Registers the memento maps of the view-model layer.
    /// </summary>
    public class MobileViewModelsMapModule : MapModule
    {
        public MobileViewModelsMapModule()
        {
            // Each lambda creates a new map when invoked; Register receives the factory, not a
            // ready instance.
            Register(() => new CId.CIdAuthenticationViewModelMementoMap());
            Register(() => new Apps.TradeApp.Orders.CreateOrder.Persistence.NewOrdersStakePersistenceServiceMementoMap());
            Register(() => new Apps.TradeApp.Orders.CreateOrder.Persistence.NewOrdersLotPersistenceServiceMementoMap());
            Register(() => new Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.AutochartistPersistenceServiceMementoMap());
            Register(() => new Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.TimeFrameMementoMap());
            Register(() => new Apps.TradeApp.PriceAlerts.SetPriceAlert.CreateNewPriceAlertMementoMap());
            Register(() => new Apps.Menu.Items.LogLevels.LogLevelMementoMap());
            Register(() => new Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.StrategyProvidersViewModeMementoMap());
            Register(() => new Orders.Create.Persistence.NewOrdersVolumePersistenceServiceMementoMap());
            Register(() => new Services.Navigation.LastShownAppMementoMap());
            Register(() => new Services.Analytic.Monitors.FirebaseUTMDataAlreadySentMementoMap());
            Register(() => new Chart.Targets.Common.Settings.TargetSettingsMementoMap());
            Register(() => new Dialogs.ColorPicker.Mode.ColorSelectionModePersistenceServiceMementoMap());
            // This resolves to Mobile.ViewModels.Persistence.Mementoes, because name lookup starts
            // in the enclosing Mobile.ViewModels.Persistence namespace.
            Register(() => new Mementoes.IndicatorSettingsMementoMap());
            Register(() => new Mementoes.MobileChartFramePeriodMementoMap());
            Register(() => new Mementoes.ParameterValuesMementoMap());
            Register(() => new Mementoes.ParameterValueMementoMap());
            Register(() => new Mementoes.LineStyleMementoMap());
            Register(() => new Mementoes.StatusPanelMementoMap());
            Register(() => new Mementoes.MarketRangeViewModelMementoMap());
            // The assets map stores a dictionary of TradingModeMemento values, and the map for
            // those values is registered on the next line.
            Register(() => new Mementoes.AssetsSettingsMementoMap());
            Register(() => new Mementoes.TradingModeMementoMap());
            Register(() => new Controls.ColorPicker.Custom.Palette.CustomColorsPaletteServiceMementoMap());
            Register(() => new Services.QuickTrade.ElronexQuickTradeCheckToleranceSettingsServiceMementoMap());
            // The overall history filter map and the per-symbol map are registered as a pair.
            Register(() => new Mementoes.HistoryFilterSettingsMementoMap());
            Register(() => new Mementoes.HistoryFilterSymbolSettingsMementoMap());
            // The stop-loss and take-profit mementos mapped on the next two lines are not root
            // mementos; they implement IProtectionViewModelMemento.
            Register(() => new Services.QuickTrade.QuickTradeServiceMementoMap());
            Register(() => new Services.QuickTrade.QuickTradeStopLossMementoMap());
            Register(() => new Services.QuickTrade.QuickTradeTakeProfitMementoMap());
            Register(() => new Mementoes.BalanceLineStateMementoMap());
            Register(() => new Mementoes.SparkChartSettingsMementoMap());
            Register(() => new Mementoes.IntroductionBrokerRequestMementoMap());
            Register(() => new Kyc.Sections.Final.Persistence.KycProfileDocumentCommandMementoMap());
            // Only the maps listed in this constructor are registered by this module.
            Register(() => new CreateAccount.CreateTradingAccountMementoBaseMap());
        }
    }
}
