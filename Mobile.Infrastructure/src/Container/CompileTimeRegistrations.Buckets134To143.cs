/*
 * Maps a requested service type to the registrations that say which class to build, which
 * InstanceKind it gets, which Owned flag applies and which service types it exposes. The work is
 * split across ten lookup methods numbered 134 to 143. Each method compares the requested type's
 * FullName with a fixed list of name strings, top to bottom. On the first equal string it returns
 * whatever CreateRegistrations builds from the implementation type, the kind, the flag and one or
 * more exposed types. When nothing matches, it returns EmptyArray instead.
 */
using Core.Container.Build;
using Core.Container.Generated;

namespace Mobile.Infrastructure.Container {
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations {
        /// <summary>
        /// Key strings must equal Type.FullName character for character, because string == in C# is
        /// an ordinal comparison. A nested type's name uses a plus sign before the inner name, and
        /// a generic type's name carries a backtick and its arity, so a short or assembly-qualified
        /// name never matches. A null serviceType throws on the FullName access. A type whose
        /// FullName is null, such as a generic parameter, is unequal to every literal and falls
        /// through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations134(System.Type serviceType) {
            // The interface's full name is the key, while the class passed to typeof is what gets
            // registered. Singleton with Owned.No is the pairing used by every Singleton entry in
            // these methods.
            if (serviceType.FullName == "Mobile.Connection.Maintenance.IMaintenanceModeExitEventSource") {
                return CreateRegistrations(typeof(Mobile.Connection.Maintenance.MaintenanceModeExitEventSource), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Connection.Maintenance.IMaintenanceModeExitEventSource));
            }
            // Here the key and the only exposed type are the concrete class itself, so no
            // interface name leads to this entry. Unique with Owned.Yes is the pairing used by
            // every Unique entry in these methods.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.RenkoBars.RenkoChartSource") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.RenkoBars.RenkoChartSource), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.Infrastructure.Server.ChartSource.RenkoBars.RenkoChartSource));
            }
            // The key is the concrete class, yet the entry exposes both IWatchlistTabViewModel and
            // the class. No string in this method equals the interface's full name, so a lookup by
            // the interface returns EmptyArray from here. Only a lookup by the class name reaches
            // this registration.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.WatchlistTabViewModel));
            }
            // Keyed by the interface, and the registered class drops the leading I. Only the
            // interface is exposed, so a lookup by the class's own full name does not match here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Settings.ISettingsMenuItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Settings.SettingsMenuItemViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.Menu.Items.Settings.ISettingsMenuItemViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiExtremumViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.RoiChart.RoiExtremumViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiExtremumViewModel));
            }
            // Reached when none of the five strings matched. The caller receives the shared
            // EmptyArray rather than a newly built array.
            return EmptyArray;
        }
        /// <summary>
        /// Ten checks run in order, and the first equal string returns. No two keys in this method
        /// are equal, so reordering them changes only how many comparisons a lookup costs. For
        /// example, a lookup keyed by InvitedTradersTabViewModel compares against all ten strings
        /// before it matches the last one.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations135(System.Type serviceType) {
            // Every type used by this entry sits in the Core.Tools namespace rather than under
            // Mobile.
            if (serviceType.FullName == "Core.Tools.Random.IRandomNumbersService") {
                return CreateRegistrations(typeof(Core.Tools.Random.RandomNumbersService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Core.Tools.Random.IRandomNumbersService));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.IStorageMigrator") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.StorageMigrator), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Infrastructure.Persistence.IStorageMigrator));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ICommonDepthSnapshotEntryTranslator") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.CommonDepthSnapshotEntryTranslator), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Infrastructure.Server.Translators.ICommonDepthSnapshotEntryTranslator));
            }
            if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ISessionDataRequestManager") {
                // A Domain interface is served by a class from the Infrastructure namespace. The
                // typeof arguments are checked by the compiler, but the key string is not.
                // Renaming or moving the interface without editing this literal makes the lookup
                // quietly fall through to EmptyArray.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.Authentication.SessionDataRequestManager), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.CId.Authentication.ISessionDataRequestManager));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolOverviewTradeStatisticsCardViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.SymbolOverviewTradeStatisticsCardViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Symbols.Info.ISymbolOverviewTradeStatisticsCardViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Commands.IMobileCommandDispatcherFactory") {
                // The implementation's name does not follow the interface's name. This entry is
                // where IMobileCommandDispatcherFactory is bound to
                // MobileMainThreadCommandDispatcherFactory, so a search for a class named after
                // the interface finds nothing.
                return CreateRegistrations(typeof(Mobile.ViewModels.Commands.MobileMainThreadCommandDispatcherFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Commands.IMobileCommandDispatcherFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IUIThreadDrawingRepository") {
                // Unlike the singleton services and factories around it, this repository is
                // registered Unique with Owned.Yes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.UIThreadDrawingRepository), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IUIThreadDrawingRepository));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITriangleCreateRenderingModelService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.TriangleCreateRenderingModelService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITriangleCreateRenderingModelService));
            }
            // This factory is registered Unique with Owned.Yes, while the other factories in this
            // method are Singleton with Owned.No. The kind follows each entry, not the naming
            // pattern.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.PlaceOrderButtonDescriptionForMarketOrderValueSourceFactory), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory));
            }
            // This has the same two-type shape as the watchlist tab entry. It is keyed by the
            // class name and exposes IInvitedTradersTabViewModel as well, but a lookup by that
            // interface name does not match any string here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InvitedTraders.InvitedTradersTabViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.InvitedTradersTabViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.IInvitedTradersTabViewModel), typeof(Mobile.ViewModels.Apps.Invite.InvitedTraders.InvitedTradersTabViewModel));
            }
            // Reached when none of the ten strings matched, returning the shared EmptyArray.
            return EmptyArray;
        }
        /// <summary>
        /// Four checks, and any other name falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations136(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Domain.Localization.ITestLanguageProvider") {
                return CreateRegistrations(typeof(Mobile.Domain.Localization.TestLanguageProvider), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Localization.ITestLanguageProvider));
            }
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IUIThreadDataManagerFactory") {
                return CreateRegistrations(typeof(Mobile.AlgoModel.DataManager.UIThreadDataManagerFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.AlgoModel.DataManager.IUIThreadDataManagerFactory));
            }
            // An Infrastructure class stands behind a Domain interface, like the session data
            // manager entry. It is registered Unique with Owned.Yes rather than as a singleton.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ICopyAccountSelectorItemsRepository") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Account.CopyAccountSelectorItemsRepository), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.Domain.Copy.Followers.Account.ICopyAccountSelectorItemsRepository));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IMagnetTypeOptionViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.MagnetTypeOptionViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Chart.Options.IMagnetTypeOptionViewModel));
            }
            // Reached when none of the four strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// Six checks that mix Singleton services and factories with Unique view models and
        /// notifications. The first equal string decides the result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations137(System.Type serviceType) {
            // The Domain interface is again implemented by a class in
            // Mobile.Infrastructure.Server. That namespace differs from the key's namespace, so
            // the typeof argument cannot be inferred from the string.
            if (serviceType.FullName == "Mobile.Domain.Deals.IDealOffsetsRequester") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Deals.DealOffsetsRequester), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Deals.IDealOffsetsRequester));
            }
            if (serviceType.FullName == "Mobile.Domain.Account.IOAuthFluidOnBoardingRepository") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Account.OAuthFluidOnBoardingRepository), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Account.IOAuthFluidOnBoardingRepository));
            }
            // The class name adds a word the interface lacks: PendingOrderFilledPopupNotification
            // implements IPendingOrderFilledNotification. This entry is where the two are tied
            // together.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderFilledNotification") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.PendingOrderFilledPopupNotification), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.IPendingOrderFilledNotification));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.SpotPrices.ISpotPriceLineViewModelsFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.SpotPrices.SpotPriceLineViewModelsFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.Panels.SpotPrices.ISpotPriceLineViewModelsFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.ChartIndicatorSheetViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Tutorial.ITutorialMenuItemViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Tutorial.TutorialMenuItemViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.Menu.Items.Tutorial.ITutorialMenuItemViewModel));
            }
            // Reached when none of the six strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// Five checks, and any other name falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations138(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IGroupVolumeViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.GroupVolumeViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IGroupVolumeViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ContextWatcher.IOrderRepositoryContextFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.ContextWatcher.OrderRepositoryContextFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Instrumentation.ContextWatcher.IOrderRepositoryContextFactory));
            }
            // A provider registered Unique with Owned.Yes. By contrast, every other provider entry
            // in these methods is Singleton with Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountDefaultLeverageProvider") {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountDefaultLeverageProvider), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountDefaultLeverageProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Warnings.IUIThreadChartHangingRequestsWarningsViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Warnings.UIThreadChartHangingRequestsWarningsViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Chart.Warnings.IUIThreadChartHangingRequestsWarningsViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Parameters.ParameterViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelFactory));
            }
            // Reached when none of the five strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// Ten checks, as in GetRegistrations135. The first equal string returns, and no two keys
        /// here are equal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations139(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IAreDerivativeProductsSuitableTranslator") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.AreDerivativeProductsSuitableTranslator), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IAreDerivativeProductsSuitableTranslator));
            }
            if (serviceType.FullName == "Mobile.Domain.Copy.Equity.IStrategyProviderEquityDataSourceFactory") {
                // An Infrastructure factory behind a Domain interface, registered Unique with
                // Owned.Yes. This differs from the factories in this method that are Singleton.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Copy.EquityChart.StrategyProviderEquityDataSourceFactory), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.Domain.Copy.Equity.IStrategyProviderEquityDataSourceFactory));
            }
            // The only entry in these methods whose exposed types are two different interfaces:
            // IMobileAggregatedPositionModeService and IAggregatedPositionStateProvider. Only the
            // first is a key in this method. A lookup by IAggregatedPositionStateProvider's full
            // name matches no string here and gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Persistence.MobileAggregatedPositionModeService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Persistence.IMobileAggregatedPositionModeService), typeof(Mobile.Domain.Trading.Positions.Aggregation.IAggregatedPositionStateProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentByTypeFilter") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.KycProfileDocumentByTypeFilter), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentByTypeFilter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdAuthenticationViewModelMementoService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.CIdAuthenticationViewModelMementoService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.CId.ICIdAuthenticationViewModelMementoService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.TradingCentralLevelViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartTickVolumeOptionViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartTickVolumeOptionViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Chart.Options.IChartTickVolumeOptionViewModel));
            }
            // Keyed by the concrete class, and it exposes the interface too. A lookup by
            // ISymbolOverviewQuickTradeMainTabViewModel's full name does not match any string in
            // this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewQuickTradeMainTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewQuickTradeMainTabViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume.IDealDetailsVolumeCardTitlesProvider") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume.DealDetailsVolumeCardTitlesProvider), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume.IDealDetailsVolumeCardTitlesProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Positions.ICopyPositionsTabViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Positions.CopyPositionsTabViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Positions.ICopyPositionsTabViewModel));
            }
            // Reached when none of the ten strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// All four entries here are Singleton with Owned.No, so every hit in this method yields
        /// that pairing. A miss yields EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations140(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.IInvertedRateFormatService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.InvertedRateFormatService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Symbols.Info.IInvertedRateFormatService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.IColorPartsCalculator") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.ColorPartsCalculator), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts.IColorPartsCalculator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Levels.IBbspLevelViewModelCollectionFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Levels.BbspLevelViewModelCollectionFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Levels.IBbspLevelViewModelCollectionFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingDetailsSheetViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.DrawingDetailsSheetViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IDrawingDetailsSheetViewModelFactory));
            }
            // Reached when none of the four strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// Five checks. Four are Singleton with Owned.No, and only the amount value source is
        /// Unique with Owned.Yes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations141(System.Type serviceType) {
            // Interface and class share the Mobile.Domain.Broker namespace. Unlike most Domain
            // interfaces in these methods, this one is not implemented from Mobile.Infrastructure.
            if (serviceType.FullName == "Mobile.Domain.Broker.IBrokerContactInfoProvider") {
                return CreateRegistrations(typeof(Mobile.Domain.Broker.BrokerContactInfoProvider), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Broker.IBrokerContactInfoProvider));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IDefaultKycProfileProvider") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.DefaultKycProfileProvider), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IDefaultKycProfileProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.FavoriteChartFramePeriodViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IRectangleRenderingModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.RectangleRenderingModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IRectangleRenderingModelFactory));
            }
            // The one Unique entry in this method, paired with Owned.Yes like every other Unique
            // entry here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IAmountVariableValueSource") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.AmountVariableValueSource), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IAmountVariableValueSource));
            }
            // Reached when none of the five strings matched.
            return EmptyArray;
        }
        /// <summary>
        /// Six checks, including the only FactoryImplicit entry in these methods.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations142(System.Type serviceType) {
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.History.ICopyFollowerDealsLoaderFactory") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Copy.History.CopyFollowerDealsLoaderFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Copy.StrategyProviders.History.ICopyFollowerDealsLoaderFactory));
            }
            // The Domain.Parameters interface is implemented by a class from
            // Mobile.Infrastructure.Configuration. The key string has to be edited by hand if
            // either name moves.
            if (serviceType.FullName == "Mobile.Domain.Parameters.IBrokerConfigurationRepository") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Configuration.BrokerConfigurationRepository), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Parameters.IBrokerConfigurationRepository));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.IActiveScreenTitleProvider") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.ActiveScreenTitleProvider), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Services.IActiveScreenTitleProvider));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.CreateFirstAccountInBrowserDialogService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModelValidator") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.NewStopLimitPendingOrderTabViewModelValidator), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit.INewStopLimitPendingOrderTabViewModelValidator));
            }
            // Unlike every other check, this one has no braces and spells its types with global::
            // and a fully qualified Owned. It behaves the same, because global:: only stops a
            // nested namespace named Mobile or Core from hiding the root one. It is the only
            // FactoryImplicit entry in these methods, and it is paired with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyStrategyItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyStrategyItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyStrategyItemViewModel));
            return EmptyArray;
        }
        /// <summary>
        /// Six checks, and any other name falls through to EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations143(System.Type serviceType) {
            // Another Domain interface served by an Infrastructure repository class, registered
            // Singleton with Owned.No.
            if (serviceType.FullName == "Mobile.Domain.Deals.IDepthSnapshotService") {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Deals.DepthSnapshotService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.Domain.Deals.IDepthSnapshotService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Tutorial.IResetTutorialCommand") {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.Tutorial.ResetTutorialCommand), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.TestTools.Tutorial.IResetTutorialCommand));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModelFactory") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.SymbolTradeWithInfoViewModelFactory), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Symbols.Trade.ISymbolTradeWithInfoViewModelFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.IRequestOneTimeAuthTokenService") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.RequestOneTimeAuthTokenService), Core.Container.Attributes.InstanceKind.Singleton, Owned.No, typeof(Mobile.ViewModels.Services.IRequestOneTimeAuthTokenService));
            }
            // Interface and implementation live in different namespaces. The interface is under
            // the order-creation view models, and the class is under the chart pending-order view
            // models, so the class is not found next to its interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IOrderPrototypeTakeProfitProtection") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.OrderPrototypeTakeProfitProtection), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IOrderPrototypeTakeProfitProtection));
            }
            // Unlike the watchlist and quick-trade entries, this one is keyed by the interface. It
            // also exposes the concrete class, but a lookup by the class name does not match any
            // string in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderPageViewModel") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderPageViewModel), Core.Container.Attributes.InstanceKind.Unique, Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderPageViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.BecomeStrategyProviderPageViewModel));
            }
            // Reached when none of the six strings matched, returning the shared EmptyArray.
            return EmptyArray;
        }
    }
}
