/*
 * Maps a requested service type to its container registrations through twelve static lookups,
 * GetRegistrations378 to GetRegistrations389, each holding a fixed group of full type names. A
 * caller passes a Type, and the method compares its FullName with each literal in turn. On the
 * first match it returns CreateRegistrations, built from the implementing class, an InstanceKind,
 * an Owned value and the types that registration exposes. When nothing matches, it returns
 * EmptyArray. The methods read no state other than EmptyArray and never call one another, so a
 * name listed in one method is unknown to the other eleven. The usings let the typeof arguments
 * use short names, but the string keys must still spell out the full namespace.
 */
using System;
using Core.Container.Registry;
using Core.Container.Build;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Account;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Accounts;
using Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;
using Mobile.Infrastructure.Services.Time;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse;
using Mobile.Domain.Protection;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Domain.Partner;
using Mobile.Infrastructure.Server.Partners.History;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.Infrastructure.Persistence;
using Mobile.Domain.Chart;
using Mobile.Infrastructure.Chart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.Connection.Connection;
using Mobile.Infrastructure.Server.Connections;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.Menu.Items.CreatePriceAlert;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.Domain.CId.Geo;
using Mobile.Infrastructure.Server.Connection.CId.Geo;
using Mobile.ViewModels.Services;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Account;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.AlgoModel.SymbolsApi.Big;
using Mobile.ViewModels.Symbols.Vwap.ValueSources;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Infrastructure.Server.Connection.CId.Alerts;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.Copy.StrategyProviders.Equity;
using Mobile.Infrastructure.Copy.StrategyProviders.Equities;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Infrastructure.Copy.PlantStatuses;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.Domain.Watchlist;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Symbols.Info.Providers.Base;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.CId.WebView;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Maps one requested service type to its registrations by comparing Type.FullName against
        /// literal names with ordinal, case-sensitive string equality. Only the namespace and type
        /// name are compared, not the assembly, so a same-named type from another assembly matches
        /// too, and a nested type would have to be written in its '+' form. A null serviceType
        /// throws NullReferenceException at the first check. A type whose FullName is null, such as
        /// a generic parameter, matches nothing and gets EmptyArray. The first match returns at
        /// once, and the names within each method are distinct, so the order of the checks does not
        /// change the result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations378(Type serviceType)
        {
            // The string literals are not tied to the typeof arguments beside them. Renaming or
            // moving an interface updates the typeof but leaves the literal stale. The lookup then
            // falls through to EmptyArray without any error, so keep each literal equal to the
            // full name of the interface it guards.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.IVisibleEnabledLinkedAccountRepository")
                return CreateRegistrations(typeof(VisibleEnabledLinkedAccountRepository), InstanceKind.None, Owned.None,
                    typeof(IVisibleEnabledLinkedAccountRepository));

            // Only the interface name is a key here, and only the interface is exposed. A request
            // for the concrete SymbolDynamicLeverageTierViewModelsFactory falls through every
            // check in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierViewModelsFactory")
                return CreateRegistrations(typeof(SymbolDynamicLeverageTierViewModelsFactory), InstanceKind.None, Owned.None,
                    typeof(ISymbolDynamicLeverageTierViewModelsFactory));

            // Example: typeof(IAggregatedNotificationStateCalculator).FullName is
            // "Mobile.ViewModels.Notifications.Aggregation.IAggregatedNotificationStateCalculator".
            // That equals this literal, so the method returns an
            // AggregatedNotificationStateCalculator registration and never reaches the checks
            // below.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.Aggregation.IAggregatedNotificationStateCalculator")
                return CreateRegistrations(typeof(AggregatedNotificationStateCalculator), InstanceKind.None, Owned.None,
                    typeof(IAggregatedNotificationStateCalculator));

            // String == is ordinal, so every namespace segment, here including
            // Controls.Base.MarketRange, must match the real namespace letter for letter and in
            // the same case.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.MarketRange.ISymbolMarketRangeViewModelValidatorFactory")
                return CreateRegistrations(typeof(SymbolMarketRangeViewModelValidatorFactory), InstanceKind.None, Owned.None,
                    typeof(ISymbolMarketRangeViewModelValidatorFactory));

            // The key here is the concrete class name, not IRestartCopyingViewModel, even though
            // both types are listed as exposed. A request for IRestartCopyingViewModel itself
            // passes this check without matching. In this file InstanceKind.CreateScoped always
            // comes with Owned.Root, and InstanceKind.None always comes with Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingViewModel")
                return CreateRegistrations(typeof(RestartCopyingViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IRestartCopyingViewModel), typeof(RestartCopyingViewModel));

            // Reached when no name matches, so this method returns EmptyArray rather than null.
            // The concrete ElronexQuickDepositViewModel name is the key, and the registration
            // exposes both the class itself and IElronexQuickDepositViewModel. A request made by
            // the interface name does not match this string. Change the key and the array
            // together, or one of the two ways of asking will stop resolving here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Elronex.ElronexQuickDepositViewModel")
                return CreateRegistrations(
                    typeof(Mobile.ViewModels.Apps.FundsManagementApp.Elronex.ElronexQuickDepositViewModel),
                    InstanceKind.ContainerControlledLifetime,
                    Owned.Yes,
                    new []
                    {
                        typeof(Mobile.ViewModels.Apps.FundsManagementApp.Elronex.ElronexQuickDepositViewModel),
                        typeof(Mobile.ViewModels.Apps.FundsManagementApp.Elronex.IElronexQuickDepositViewModel)
                    });
            // Requests for IRestartCopyingViewModel and IElronexQuickDepositViewModel also end
            // here, because only the concrete class names of those two are keys in this method.
            return EmptyArray;
        }
        
        /// <summary>
        /// Both keys here are CreateScoped with Owned.Root. Each literal names a different type, so
        /// swapping the two checks would not change any result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations379(Type serviceType)
        {
            // Both the interface and the class are exposed, but only the interface name is matched
            // here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel")
                return CreateRegistrations(typeof(CreateNewAlertViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(ICreateNewAlertViewModel), typeof(CreateNewAlertViewModel));

            // This value source is CreateScoped with Owned.Root, as
            // SelectedAccountPlantStatusValueSource is in GetRegistrations388. The value-source
            // factories in this file all use InstanceKind.None.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ICurrentAccountFundsManagementEnabledValueSource")
                return CreateRegistrations(typeof(CurrentAccountFundsManagementEnabledValueSource), InstanceKind.CreateScoped, Owned.Root,
                    typeof(ICurrentAccountFundsManagementEnabledValueSource));

            // A lookup by the concrete CurrentAccountFundsManagementEnabledValueSource or
            // CreateNewAlertViewModel lands here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds four single-key checks. Only the time-offset registration exposes more than one
        /// type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations380(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycDocumentsTranslator")
                return CreateRegistrations(typeof(KycDocumentsTranslator), InstanceKind.None, Owned.None,
                    typeof(IKycDocumentsTranslator));

            // The registration also exposes IExtendedUserTimeOffsetPersistenceService, but only
            // IUserTimeOffsetPersistenceService is the key. A lookup by the extended interface
            // does not hit this check.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.Time.IUserTimeOffsetPersistenceService")
                return CreateRegistrations(typeof(UserTimeOffsetPersistenceService), InstanceKind.None, Owned.None,
                    typeof(IExtendedUserTimeOffsetPersistenceService), typeof(IUserTimeOffsetPersistenceService));

            // Example: a request for IPushTokenPersistenceService matches here and yields a
            // PushTokenPersistenceService registration with InstanceKind.None and Owned.None.
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Holder.IPushTokenPersistenceService")
                return CreateRegistrations(typeof(PushTokenPersistenceService), InstanceKind.None, Owned.None,
                    typeof(IPushTokenPersistenceService));

            // The key and the only exposed type are both
            // ISetPixelCoordinatesForEllipseShapesService, so this check answers just that
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.ISetPixelCoordinatesForEllipseShapesService")
                return CreateRegistrations(typeof(SetPixelCoordinatesForEllipseShapesService), InstanceKind.None, Owned.None,
                    typeof(ISetPixelCoordinatesForEllipseShapesService));

            // Reached for any name not among the four above, including
            // IExtendedUserTimeOffsetPersistenceService.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds three checks. The first is the one place in this method where the exposed list
        /// begins with the concrete type rather than the interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations381(Type serviceType)
        {
            // The concrete type is listed before the interface, but the key is still the interface
            // name. A lookup by TakeProfitProtectionFactory itself does not match here.
            if (serviceType.FullName == "Mobile.Domain.Protection.ITakeProfitProtectionFactory")
                return CreateRegistrations(typeof(TakeProfitProtectionFactory), InstanceKind.None, Owned.None,
                    typeof(TakeProfitProtectionFactory), typeof(ITakeProfitProtectionFactory));

            // This tutorial state is registered CreateScoped with Owned.Root, the same pairing as
            // the view models in this file. The repositories, translators and factories use None
            // with None.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IRealizeOurLossTutorialState")
                return CreateRegistrations(typeof(RealizeOurLossTutorialState), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IRealizeOurLossTutorialState));

            // This is a Domain calculator under CopyingManagement.RestartCopying. It is separate
            // from RestartCopyingViewModel in GetRegistrations378, which lives under ViewModels
            // and is keyed by its class name.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.IRestartCopyingAllowedByCollateralFlagCalculator")
                return CreateRegistrations(typeof(RestartCopyingAllowedByCollateralFlagCalculator), InstanceKind.None, Owned.None,
                    typeof(IRestartCopyingAllowedByCollateralFlagCalculator));

            // No fallback to another GetRegistrations method happens on a miss. The caller gets
            // EmptyArray from this method alone.
            return EmptyArray;
        }
        
        /// <summary>
        /// All four keys in this method map to InstanceKind.None with Owned.None and expose only
        /// their own interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations382(Type serviceType)
        {
            // IProtoOrderToOrderTranslator and IProtoAdditionalChannelTranslator share the
            // Server.Translators namespace but sit in GetRegistrations382 and GetRegistrations385.
            // Each is found only by the method that lists it.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoOrderToOrderTranslator")
                return CreateRegistrations(typeof(ProtoOrderToOrderTranslator), InstanceKind.None, Owned.None,
                    typeof(IProtoOrderToOrderTranslator));

            // Example: "Mobile.Domain.Partner.IPartnerDealsRepository" is the FullName of
            // IPartnerDealsRepository, so this check returns a PartnerDealsRepository
            // registration.
            if (serviceType.FullName == "Mobile.Domain.Partner.IPartnerDealsRepository")
                return CreateRegistrations(typeof(PartnerDealsRepository), InstanceKind.None, Owned.None,
                    typeof(IPartnerDealsRepository));

            // This namespace is Server.Connection.CId.Translators, not the Server.Translators of
            // the check above. A literal copied from the neighbouring line without changing the
            // namespace would never match.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdPriceAlertTranslator")
                return CreateRegistrations(typeof(CIdPriceAlertTranslator), InstanceKind.None, Owned.None,
                    typeof(ICIdPriceAlertTranslator));

            // Every namespace segment from ViewModels down to TakeProfit has to appear in the
            // literal for this validator factory to be found.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ISymbolTakeProfitValidatorFactory")
                return CreateRegistrations(typeof(SymbolTakeProfitValidatorFactory), InstanceKind.None, Owned.None,
                    typeof(ISymbolTakeProfitValidatorFactory));

            // Reached for the concrete classes of all four keys above, since none of them is a key
            // itself.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds five keys. The only one registered as CreateScoped with Owned.Root is
        /// IChartBidOptionViewModel.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations383(Type serviceType)
        {
            // Example: a request for IStorageVersionProvider matches here and yields a
            // StorageVersionProvider registration exposing only that interface.
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.IStorageVersionProvider")
                return CreateRegistrations(typeof(StorageVersionProvider), InstanceKind.None, Owned.None,
                    typeof(IStorageVersionProvider));

            // The interface lives in Mobile.Domain.Chart, so the literal starts with the Domain
            // namespace even though Mobile.Infrastructure.Chart is imported too.
            if (serviceType.FullName == "Mobile.Domain.Chart.IFavoriteChartFramePeriodPersistenceService")
                return CreateRegistrations(typeof(FavoriteChartFramePeriodPersistenceService), InstanceKind.None, Owned.None,
                    typeof(IFavoriteChartFramePeriodPersistenceService));

            // This factory and ISymbolDynamicLeverageTierViewModelsFactory in GetRegistrations378
            // share the Symbols.Info namespace but are matched in different methods.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolOverviewLeverageCardViewModelFactory")
                return CreateRegistrations(typeof(SymbolOverviewLeverageCardViewModelFactory), InstanceKind.None, Owned.None,
                    typeof(ISymbolOverviewLeverageCardViewModelFactory));

            // A chart option view model, and so CreateScoped with Owned.Root, unlike the
            // persistence services and factories around it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartBidOptionViewModel")
                return CreateRegistrations(typeof(ChartBidOptionViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IChartBidOptionViewModel));

            // The factory is keyed and exposed only as IAutoCloseFollowerScreenServiceFactory,
            // with InstanceKind.None and Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen.IAutoCloseFollowerScreenServiceFactory")
                return CreateRegistrations(typeof(AutoCloseFollowerScreenServiceFactory), InstanceKind.None, Owned.None,
                    typeof(IAutoCloseFollowerScreenServiceFactory));

            // Reached when none of the five names matches, including a request for
            // IChartBidOptionViewModel's concrete ChartBidOptionViewModel.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds seven keys, the most in this file after the eight of GetRegistrations385. Three of
        /// them, the tab and menu view models, are CreateScoped with Owned.Root.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations384(Type serviceType)
        {
            // The only key here under the Mobile.Connection root, and its namespace repeats
            // Connection twice. The literal must keep both segments.
            if (serviceType.FullName == "Mobile.Connection.Connection.ICommandIdGenerator")
                return CreateRegistrations(typeof(CommandIdGenerator), InstanceKind.None, Owned.None,
                    typeof(ICommandIdGenerator));

            // A factory, and so InstanceKind.None with Owned.None, even though it sits under the
            // ViewModels namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderDefaultEntryPriceServiceFactory")
                return CreateRegistrations(typeof(ModifyOrderDefaultEntryPriceServiceFactory), InstanceKind.None, Owned.None,
                    typeof(IModifyOrderDefaultEntryPriceServiceFactory));

            // The class name does not follow the interface name: IMainBonusesTabViewModel maps to
            // BonusesTabViewModel, which is also exposed under its own type. Trace this binding by
            // the interface name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IMainBonusesTabViewModel")
                return CreateRegistrations(typeof(BonusesTabViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IMainBonusesTabViewModel), typeof(BonusesTabViewModel));

            // The menu item view model is CreateScoped with Owned.Root and exposes only its
            // interface, so a request for CreatePriceAlertMenuItemViewModel itself misses.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.CreatePriceAlert.ICreatePriceAlertMenuItemViewModel")
                return CreateRegistrations(typeof(CreatePriceAlertMenuItemViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(ICreatePriceAlertMenuItemViewModel));

            // Example: IFilteredStrategyProvidersTabViewModel's FullName equals this literal, so
            // the result is a scoped FilteredStrategyProvidersTabViewModel registration owned by
            // the root.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IFilteredStrategyProvidersTabViewModel")
                return CreateRegistrations(typeof(FilteredStrategyProvidersTabViewModel), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IFilteredStrategyProvidersTabViewModel));

            // The key and the only exposed type are both IFollowerContextFactory, registered with
            // InstanceKind.None and Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context.IFollowerContextFactory")
                return CreateRegistrations(typeof(FollowerContextFactory), InstanceKind.None, Owned.None,
                    typeof(IFollowerContextFactory));

            // Blotter filter groups resolve through this factory interface only;
            // FilterGroupViewModelCollectionFactory is not exposed under its own name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.IFilterGroupViewModelCollectionFactory")
                return CreateRegistrations(typeof(FilterGroupViewModelCollectionFactory), InstanceKind.None, Owned.None,
                    typeof(IFilterGroupViewModelCollectionFactory));

            // Reached for BonusesTabViewModel when it is requested by class name, since only
            // IMainBonusesTabViewModel is the key for that binding.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds eight keys, all InstanceKind.None with Owned.None and each exposing just its own
        /// interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations385(Type serviceType)
        {
            // This translator sits beside IProtoOrderToOrderTranslator's namespace, but only this
            // method can resolve it.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoAdditionalChannelTranslator")
                return CreateRegistrations(typeof(ProtoAdditionalChannelTranslator), InstanceKind.None, Owned.None,
                    typeof(IProtoAdditionalChannelTranslator));

            // The interface comes from Mobile.Domain.CId.Geo, so the literal uses that namespace,
            // not Infrastructure's CId.Geo imported next to it.
            if (serviceType.FullName == "Mobile.Domain.CId.Geo.IGeoIpCountryRepository")
                return CreateRegistrations(typeof(GeoIpCountryRepository), InstanceKind.None, Owned.None,
                    typeof(IGeoIpCountryRepository));

            // Example: a request for IStrategyProviderShareLinkService matches here and returns a
            // StrategyProviderShareLinkService registration.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IStrategyProviderShareLinkService")
                return CreateRegistrations(typeof(StrategyProviderShareLinkService), InstanceKind.None, Owned.None,
                    typeof(IStrategyProviderShareLinkService));

            // The interface is in Mobile.Infrastructure.Account. A literal written with a Domain
            // or ViewModels prefix would silently miss.
            if (serviceType.FullName == "Mobile.Infrastructure.Account.IBalanceSyncService")
                return CreateRegistrations(typeof(BalanceSyncService), InstanceKind.None, Owned.None,
                    typeof(IBalanceSyncService));

            // Keyed by the Chart.Panels.Title namespace. Moving the interface to another namespace
            // means changing this literal as well as the using.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IMarketSnapshotValuesFactory")
                return CreateRegistrations(typeof(MarketSnapshotValuesFactory), InstanceKind.None, Owned.None,
                    typeof(IMarketSnapshotValuesFactory));

            // The parameters factory and the placement strategy below are both Fibonacci
            // retracement types but live in different namespaces, DrawingSettings and
            // DrawingModels.FibonacciRetracement. Each literal must keep its own.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciRetracementParametersFactory")
                return CreateRegistrations(typeof(FibonacciRetracementParametersFactory), InstanceKind.None, Owned.None,
                    typeof(IFibonacciRetracementParametersFactory));

            // The strategy exposes only its interface, so asking for
            // FibonacciRetracementPlacementStrategy directly gives EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement.IFibonacciRetracementPlacementStrategy")
                return CreateRegistrations(typeof(FibonacciRetracementPlacementStrategy), InstanceKind.None, Owned.None,
                    typeof(IFibonacciRetracementPlacementStrategy));

            // The last check in this method. A request for IFollowerContextFactory, also under
            // CopyApp.Copying, is not answered here but in GetRegistrations384.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.IFollowerItemProviderFactory")
                return CreateRegistrations(typeof(FollowerItemProviderFactory), InstanceKind.None, Owned.None,
                    typeof(IFollowerItemProviderFactory));

            // Any of the eight concrete classes requested by name ends here, since only interfaces
            // are keys in this method.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds five keys. Two are scoped with Owned.Root, one exposes two interfaces, and the
        /// rest are single-interface None registrations.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations386(Type serviceType)
        {
            // Keyed by the Server.ProfileManagement.Translation namespace, which differs from the
            // Server.Connection.CId.ProfileManagement.Translation namespace used for
            // IKycDocumentsTranslator in GetRegistrations380.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IForexExperienceInYearsTranslator")
                return CreateRegistrations(typeof(ForexExperienceInYearsTranslator), InstanceKind.None, Owned.None,
                    typeof(IForexExperienceInYearsTranslator));

            // Also exposes ILoginableCachedAccountRepository, but only the linked-account
            // interface name is the key here. A lookup by the cached-account interface does not
            // hit this check.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.ILoginableLinkedAccountRepository")
                return CreateRegistrations(typeof(LoginableLinkedAccountRepository), InstanceKind.None, Owned.None,
                    typeof(ILoginableLinkedAccountRepository), typeof(ILoginableCachedAccountRepository));

            // The only key under Mobile.AlgoModel in this file. It is registered CreateScoped with
            // Owned.Root.
            if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolSettingsController")
                return CreateRegistrations(typeof(BigSymbolSettingsController), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IBigSymbolSettingsController));

            // Example: ISpreadFromVwapQuoteValueSourceFactory matches and yields a
            // SpreadFromVwapQuoteValueSourceFactory registration with InstanceKind.None and
            // Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Vwap.ValueSources.ISpreadFromVwapQuoteValueSourceFactory")
                return CreateRegistrations(typeof(SpreadFromVwapQuoteValueSourceFactory), InstanceKind.None, Owned.None,
                    typeof(ISpreadFromVwapQuoteValueSourceFactory));

            // One of the few services here registered CreateScoped with Owned.Root rather than
            // InstanceKind.None with Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IUIThreadDrawingSynchronizationService")
                return CreateRegistrations(typeof(UIThreadDrawingSynchronizationService), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IUIThreadDrawingSynchronizationService));

            // A lookup by ILoginableCachedAccountRepository ends here, although that interface is
            // exposed by the registration above.
            return EmptyArray;
        }
        
        /// <summary>
        /// Only two keys. Both point to CId classes registered with InstanceKind.None and
        /// Owned.None.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations387(Type serviceType)
        {
            // The interface is in the CId.Authentication.Protobuf namespace, and every one of
            // those segments must appear in the literal.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdPreferredLanguageProvider")
                return CreateRegistrations(typeof(CIdPreferredLanguageProvider), InstanceKind.None, Owned.None,
                    typeof(ICIdPreferredLanguageProvider));

            // The interface name is singular (MarginCall) while the class name is plural
            // (MarginCalls). The literal must use the interface spelling, or the lookup falls
            // through.
            if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.ICIdMarginCallRepository")
                return CreateRegistrations(typeof(CIdMarginCallsRepository), InstanceKind.None, Owned.None,
                    typeof(ICIdMarginCallRepository));

            // A lookup for the concrete CIdMarginCallsRepository lands here as well, since only
            // the interface is a key.
            return EmptyArray;
        }
        
        /// <summary>
        /// Holds six keys. The value source and the navigation command are CreateScoped with
        /// Owned.Root, and the other four use None with None.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations388(Type serviceType)
        {
            // A factory keyed by its interface and registered with InstanceKind.None and
            // Owned.None. Any character lost from this long literal makes the check miss without
            // an error.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.ValueSources.IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory")
                return CreateRegistrations(typeof(MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory), InstanceKind.None, Owned.None,
                    typeof(IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory));

            // The interface is in StrategyProviders.Equity, so the literal must use that
            // namespace.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Equity.IStrategyProviderFinancialHistoryRequestService")
                return CreateRegistrations(typeof(StrategyProviderFinancialHistoryRequestService), InstanceKind.None, Owned.None,
                    typeof(IStrategyProviderFinancialHistoryRequestService));

            // A value source registered CreateScoped with Owned.Root, matching
            // CurrentAccountFundsManagementEnabledValueSource in GetRegistrations379.
            if (serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.ISelectedAccountPlantStatusValueSource")
                return CreateRegistrations(typeof(SelectedAccountPlantStatusValueSource), InstanceKind.CreateScoped, Owned.Root,
                    typeof(ISelectedAccountPlantStatusValueSource));

            // IUserTimeStringWithOffsetProvider is separate from IUserTimeOffsetPersistenceService
            // in GetRegistrations380. Each is resolved only by its own method.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IUserTimeStringWithOffsetProvider")
                return CreateRegistrations(typeof(UserTimeStringWithOffsetProvider), InstanceKind.None, Owned.None,
                    typeof(IUserTimeStringWithOffsetProvider));

            // Example: IIsRayTappedService's FullName matches here and yields an
            // IsRayTappedService registration that exposes only the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.Shapes.IIsRayTappedService")
                return CreateRegistrations(typeof(IsRayTappedService), InstanceKind.None, Owned.None,
                    typeof(IIsRayTappedService));

            // A command registered CreateScoped with Owned.Root. Requesting
            // NavigateToExtendedCloseFilteredPositionsCommand by class name does not match.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.INavigateToExtendedCloseFilteredPositionsCommand")
                return CreateRegistrations(typeof(NavigateToExtendedCloseFilteredPositionsCommand), InstanceKind.CreateScoped, Owned.Root,
                    typeof(INavigateToExtendedCloseFilteredPositionsCommand));

            // Reached when none of the six names matches.
            return EmptyArray;
        }
        
        /// <summary>
        /// The last lookup in this file. It holds six keys, and only the min-distance factory is
        /// scoped.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations389(Type serviceType)
        {
            // Example: IAllWatchlistRepository matches and returns an AllWatchlistRepository
            // registration with InstanceKind.None and Owned.None.
            if (serviceType.FullName == "Mobile.Domain.Watchlist.IAllWatchlistRepository")
                return CreateRegistrations(typeof(AllWatchlistRepository), InstanceKind.None, Owned.None,
                    typeof(IAllWatchlistRepository));

            // The interface is keyed under the StartCopying.AccountSelector namespace, so a
            // same-named IBrokersRepository elsewhere would not match this literal.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IBrokersRepository")
                return CreateRegistrations(typeof(BrokersRepository), InstanceKind.None, Owned.None,
                    typeof(IBrokersRepository));

            // The key comes from the Application.States namespace, which is imported above.
            if (serviceType.FullName == "Mobile.Infrastructure.Application.States.IAuthTokenPersistenceMonitor")
                return CreateRegistrations(typeof(AuthTokenPersistenceMonitor), InstanceKind.None, Owned.None,
                    typeof(IAuthTokenPersistenceMonitor));

            // Changing which class implements IBasePropertiesConfiguration means editing the
            // typeof here. The key string stays the interface name.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Base.IBasePropertiesConfiguration")
                return CreateRegistrations(typeof(MobileBasePropertiesConfiguration), InstanceKind.None, Owned.None,
                    typeof(IBasePropertiesConfiguration));

            // This is the only factory in this file registered as CreateScoped with Owned.Root.
            // Every other factory here uses InstanceKind.None with Owned.None.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyMarketOrderMinDistanceValueSourcesFactory")
                return CreateRegistrations(typeof(ModifyMarketOrderMinDistanceValueSourcesFactory), InstanceKind.CreateScoped, Owned.Root,
                    typeof(IModifyMarketOrderMinDistanceValueSourcesFactory));

            // The interface is in ViewModels.CId.WebView, and the literal must keep that exact
            // casing of CId.
            if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.IOAuthErrorDialogService")
                return CreateRegistrations(typeof(OAuthErrorDialogService), InstanceKind.None, Owned.None,
                    typeof(IOAuthErrorDialogService));

            // Reached for any name not listed in this method, including the concrete
            // MobileBasePropertiesConfiguration.
            return EmptyArray;
        }
    }
}
