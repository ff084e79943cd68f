/*
 * Looks up the component registrations for a requested service type by matching its full name
 * exactly, across ten numbered lookup methods of CompileTimeRegistrations. Each GetRegistrationsNN
 * method takes a System.Type and tests its FullName against a fixed list of string literals, in
 * order. On the first match it calls CreateRegistrations with the implementation type, an
 * InstanceKind, an Owned value and the service types listed for that component; when nothing
 * matches it returns EmptyArray. The methods are static and hold no state of their own. In every
 * branch the instance kind and the owner come in fixed pairs: SingleInstance with Owned.Container,
 * RestPerOwnerLifetime with Owned.Instances, PerDependency with Owned.Externally, and Transient or
 * InjectWithChildContainer with Owned.Yes.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Tests five names in turn and returns on the first one that equals the requested name.
        /// The five literals are all different, so at most one branch can match, and their order
        /// only sets how many comparisons run. For example, a request for INewsItemViewModelFactory
        /// is compared four times before it returns.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations21(System.Type serviceType)
        {
            // C# string == compares ordinally and is case-sensitive, so the name must match
            // exactly, including namespace and case. A type whose FullName is null never equals a
            // literal and falls through to EmptyArray. A null serviceType throws
            // NullReferenceException here, before any branch runs.
            if (serviceType.FullName == "Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkModifiedSchiffLevels")
            {
                // The arguments are positional: implementation type, instance kind, owner, then
                // the service types. Here the array holds only the interface that was tested, so
                // this component is listed under that single service.
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.Pitchfork.Levels.LastEditedPitchforkModifiedSchiffLevels), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkModifiedSchiffLevels)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Json.IJsonProxyCloudConfigurationParser")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Json.JsonProxyCloudConfigurationParser), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Json.IJsonProxyCloudConfigurationParser)});
            }
            // Keyed on the factory interface, and the registration lists only that interface,
            // paired with SingleInstance and Owned.Container like the other factories in this
            // method.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.IGettingRequiredDataPopupNotificationFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.GettingRequiredDataPopupNotificationFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.IGettingRequiredDataPopupNotificationFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsItemViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.NewsItemViewModelFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.News.INewsItemViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.ISelectNewsFilterDialogService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.SelectNewsFilterDialogService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.ISelectNewsFilterDialogService)});
            }
            // Reached only when none of the five names matched. The miss is reported through the
            // EmptyArray value, not an exception, so a caller can try other lookups for the same
            // type.
            return EmptyArray;
        }
        /// <summary>
        /// Holds only two names, and both register their components as RestPerOwnerLifetime with
        /// Owned.Instances, unlike the SingleInstance entries that make up most of the previous
        /// method.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations22(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentRepositoryItems")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.KycProfileDocumentRepositoryItems), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentRepositoryItems)});
            }
            // The namespace segment Elronex is part of the literal, so only that exact interface
            // path matches. An interface with the same short name in another namespace gets
            // EmptyArray here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.Elronex.IQuickDepositMenuItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.Elronex.QuickDepositMenuItemViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.Elronex.IQuickDepositMenuItemViewModel)});
            }
            // Returned for every name except the two above.
            return EmptyArray;
        }
        /// <summary>
        /// Four names, mixing SingleInstance entries (the refresh service, the token extractor, the
        /// chart context factory) with one RestPerOwnerLifetime view model.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations23(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IMarkedDepthScheduledRefreshService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.MarkedDepthScheduledRefreshService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IMarkedDepthScheduledRefreshService)});
            }
            // The tested name is the service interface in Mobile.ViewModels.CId.WebView, but the
            // implementation given to CreateRegistrations comes from
            // Mobile.Infrastructure.Connection.OAuth. The string decides which key matches and
            // typeof decides the implementation, so the two need not share a namespace or assembly
            // path.
            if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.IOAuthTokenExtractor")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.OAuth.OAuthTokenExtractor), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.CId.WebView.IOAuthTokenExtractor)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalanceInUsdPageViewModel")
            {
                // The only RestPerOwnerLifetime entry in this method; its array lists just the
                // tested interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.BalanceLine.BalanceInUsdPageViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Controls.BalanceLine.IBalanceInUsdPageViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ThreadSafeChartContextFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Chart.FullScreenChart.IThreadSafeChartContextFactory)});
            }
            // Returned when none of the four names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Seven names: interface-keyed entries for several layers, then one entry keyed on a
        /// concrete class. Since no two literals are equal, the position of that last branch does
        /// not change which registration a name gets.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations24(System.Type serviceType)
        {
            // The interface lives in Core.Tools.Instrumentation and the implementation in
            // Core.Tools.Implementation.Instrumentation. This entry shows that the namespaces
            // compared here are not limited to the Mobile root.
            if (serviceType.FullName == "Core.Tools.Instrumentation.IStopwatchMeasurementsService")
            {
                return CreateRegistrations(typeof(Core.Tools.Implementation.Instrumentation.StopwatchMeasurementsService), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Core.Tools.Instrumentation.IStopwatchMeasurementsService)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IRiskLosingQuestionTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.RiskLosingQuestionTranslator), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IRiskLosingQuestionTranslator)});
            }
            if (serviceType.FullName == "Mobile.Domain.Symbols.RecentSymbols.IRecentSymbolSelectorSymbolsValueSource")
            {
                // Keyed on a Domain interface with an Infrastructure implementation, registered
                // RestPerOwnerLifetime with Owned.Instances.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Symbols.RecentSymbols.RecentSymbolSelectorSymbolsValueSource), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.Domain.Symbols.RecentSymbols.IRecentSymbolSelectorSymbolsValueSource)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.IConnectionDependentServicesInitializer")
            {
                // The implementation's namespace (Application.Startup.Main.ConnectionDependent)
                // differs from the interface's (Server.Managers); only the interface name has to
                // match the request.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Application.Startup.Main.ConnectionDependent.ConnectionDependentServicesInitializer), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Server.Managers.IConnectionDependentServicesInitializer)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.AffectedSymbols.IAffectedSymbolItemViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolItemViewModelFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Symbols.AffectedSymbols.IAffectedSymbolItemViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionListViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionListViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Chart.Options.IChartOptionListViewModel)});
            }
            // Keyed on the concrete class name, not its interface. Requesting
            // IChartPriceAlertsViewModel by that interface's own name does not match this test,
            // even though the array below lists it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartPriceAlertsViewModel")
            {
                // The only PerDependency with Owned.Externally pair in these methods. The array
                // lists the interface first and the concrete class second, so one registration
                // covers both service types.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartPriceAlertsViewModel), InstanceKind.PerDependency, Owned.Externally, new System.Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartPriceAlertsViewModel)});
            }
            // Returned when none of the seven names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Nine names, the most of any method here. A name that matches the last branch,
        /// CreateLiveAccountFormViewModel, is compared nine times before it returns.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations25(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IPositionProfitsCalculationService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Trade.Calculations.PositionProfitsCalculationService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Trade.Calculations.IPositionProfitsCalculationService)});
            }
            if (serviceType.FullName == "Mobile.Domain.Kyc.IKycPropertiesRepository")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Kyc.KycPropertiesRepository), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Kyc.IKycPropertiesRepository)});
            }
            if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.IMarginCallAlertLevelsProvider")
            {
                // The Domain interface under CId.EmailAlerts is served by an implementation under
                // Infrastructure.Server.Connection.CId.Alerts.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.MarginCallAlertLevelsProvider), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.CId.EmailAlerts.IMarginCallAlertLevelsProvider)});
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionBecomesProfitableTutorialState")
            {
                // A tutorial state registered RestPerOwnerLifetime with Owned.Instances, unlike
                // the SingleInstance services around it in this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.PositionBecomesProfitableTutorialState), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionBecomesProfitableTutorialState)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IDepositAssetPropertyProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.DepositAssetPropertyProvider), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.IDepositAssetPropertyProvider)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.PerformanceMonitor.IPerformanceMonitorSettingsService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.PerformanceMonitor.PerformanceMonitorSettingsService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.TestTools.PerformanceMonitor.IPerformanceMonitorSettingsService)});
            }
            // Keyed on the concrete SimpleShareViewModel name. The array below also lists
            // ISimpleShareViewModel, ahead of the class.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel), typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.IStakeFormatter")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Formatting.StakeFormatter), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Instrumentation.Formatting.IStakeFormatter)});
            }
            // As with SimpleShareViewModel, the key is the concrete form class, and the
            // registration lists both the interface and the class.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountFormViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountFormViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountFormViewModel), typeof(Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountFormViewModel)});
            }
            // Returned when none of the nine names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Nine names. The array for the symbol size provider is the one entry here that lists a
        /// second interface besides its key.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations26(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Persistence.Initialization.IMementoFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Persistence.Initialization.MementoFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Persistence.Initialization.IMementoFactory)});
            }
            if (serviceType.FullName == "Mobile.Domain.Latency.IAverageLatencyCalculator")
            {
                // A calculator registered RestPerOwnerLifetime with Owned.Instances rather than as
                // a single instance.
                return CreateRegistrations(typeof(Mobile.Domain.Latency.AverageLatencyCalculator), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.Domain.Latency.IAverageLatencyCalculator)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Size.ISymbolSizePropertiesProvider")
            {
                // The array adds ITradingModeChangedListener from
                // Mobile.ViewModels.Services.AssetClass next to the tested interface. The one
                // registration made for this key therefore also lists that listener interface
                // among its services.
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.Providers.Size.SymbolSizePropertiesProvider), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Symbols.Info.Providers.Size.ISymbolSizePropertiesProvider), typeof(Mobile.ViewModels.Services.AssetClass.ITradingModeChangedListener)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts.IMarginLevelsFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts.MarginLevelsFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts.IMarginLevelsFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.CId.IRegistrationScreenOpenedPersistService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.RegistrationScreenOpenedPersistService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.CId.IRegistrationScreenOpenedPersistService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IPositionPrototypeDetailsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.PositionPrototypeDetailsViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IPositionPrototypeDetailsViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.IndicatorLineViewModelFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineViewModelFactory)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersFilterToolbarItemViewModel")
            {
                // A toolbar item view model, registered RestPerOwnerLifetime with Owned.Instances
                // like the other view models that are keyed on interfaces.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.StrategyProvidersFilterToolbarItemViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersFilterToolbarItemViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications.IRestartCopyingNotificationFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications.RestartCopyingNotificationFactory), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications.IRestartCopyingNotificationFactory)});
            }
            // Returned when none of the nine names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Six names. The last branch is written differently from the rest, but it is tested in the
        /// same way: the request's FullName must equal the literal.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations27(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.Levels.ILastEditedLevelsObserver")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.Levels.LastEditedLevelsObserver), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.Domain.Drawings.Levels.ILastEditedLevelsObserver)});
            }
            if (serviceType.FullName == "Mobile.Domain.CId.Authentication.IAutoCreateNewTradingAccountService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.AutoCreateNewTradingAccountService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.CId.Authentication.IAutoCreateNewTradingAccountService)});
            }
            // The key is ITradeCommandNotification, while the implementation is named
            // TradeCommandPopupNotification. The match depends only on the key string, so the two
            // names need not correspond.
            if (serviceType.FullName == "Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.ITradeCommandNotification")
            {
                // Three service types in one array: the tested interface,
                // ITwoStatePopupNotification and the Domain-level IPopupNotification. This
                // registration therefore lists services from both the ViewModels and Domain
                // namespaces.
                return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.TradeCommandPopupNotification), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.ITradeCommandNotification), typeof(Mobile.ViewModels.Notifications.ITwoStatePopupNotification), typeof(Mobile.Domain.PopupNotifications.IPopupNotification)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingEventSource")
            {
                // One single-instance implementation is listed under two interfaces, the
                // event-source interface that is tested and
                // IUserForceHideFluidOnboardingRibbonService.
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.UserForceHideFluidOnboardingRibbonEventSource), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingEventSource), typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IUserForceHideFluidOnboardingRibbonService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ValueSources.IIsCreatingDemoTradingAccountValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.ValueSources.IsCreatingDemoTradingAccountValueSource), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Accounts.ValueSources.IIsCreatingDemoTradingAccountValueSource)});
            }
			// Uses InstanceKind.InjectWithChildContainer with Owned.Yes, a pair used by no other
			// branch here. The names are global::-qualified, and the two service types are passed
			// as separate arguments instead of a new System.Type[]. The array lists the interface
			// first, then the concrete ElronexCreateAccountViewModel.
			if ((serviceType.FullName == "Mobile.ViewModels.CreateAccount.Elronex.IElronexCreateAccountViewModel")) {
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Elronex.ElronexCreateAccountViewModel), global::Core.Container.Attributes.InstanceKind.InjectWithChildContainer, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.CreateAccount.Elronex.IElronexCreateAccountViewModel), typeof(global::Mobile.ViewModels.CreateAccount.Elronex.ElronexCreateAccountViewModel));
			}
            // Returned when none of the six names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Three names. The last one, ContactFormViewModel, is keyed on its concrete class and uses
        /// Transient with Owned.Yes.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations28(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Assets.DepositAsset.IAccountMarginLevelIsLowValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Assets.DepositAsset.AccountMarginLevelIsLowValueSource), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.Domain.Assets.DepositAsset.IAccountMarginLevelIsLowValueSource)});
            }
            // The key is IDealByIdService from Mobile.Domain.Deals, and the implementation comes
            // from Mobile.Infrastructure.Server.Deals.
            if (serviceType.FullName == "Mobile.Domain.Deals.IDealByIdService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Deals.DealByIdService), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Deals.IDealByIdService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Settings.ContactForm.ContactFormViewModel")
            {
                // Keyed and served only as the concrete class. No interface is listed, so the
                // component cannot be requested through one from this registration. Transient as its
                // Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.ContactForm.ContactFormViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[]{typeof(Mobile.ViewModels.Settings.ContactForm.ContactFormViewModel)});
            }
            // Returned when none of the three names matched, including when an interface of
            // ContactFormViewModel is requested by name.
            return EmptyArray;
        }
        /// <summary>
        /// Six names. Five are interface keys, and the last is the concrete AutomateAppViewModel,
        /// which keeps the SingleInstance with Owned.Container pair.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations29(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Statistic.ISymbolDayStatisticRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Statistic.SymbolDayStatisticRepository), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Server.Statistic.ISymbolDayStatisticRepository)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IBlotterItemComparer")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.BlotterItemComparer), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Blotter.Items.IBlotterItemComparer)});
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Automate.PostMessages.IInvitePostMessageHandler")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Automate.PostMessages.InvitePostMessageHandler), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Infrastructure.Automate.PostMessages.IInvitePostMessageHandler)});
            }
            // An event source registered SingleInstance with Owned.Container. Every request for
            // this name gets a registration with that same instance kind and owner.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.ISectionFilledEventSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.SectionFilledEventSource), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Kyc.Sections.ISectionFilledEventSource)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort.IBbspLongShortTargetPricesViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort.BbspLongShortTargetPricesViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort.IBbspLongShortTargetPricesViewModel)});
            }
            // Keyed on the concrete view model, like the ChartPriceAlerts and SimpleShare entries.
            // Unlike those entries, it uses SingleInstance with Owned.Container, and its array
            // lists IAutomateAppViewModel ahead of the class.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Automate.AutomateAppViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Automate.AutomateAppViewModel), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.ViewModels.Apps.Automate.IAutomateAppViewModel), typeof(Mobile.ViewModels.Apps.Automate.AutomateAppViewModel)});
            }
            // Returned when none of the six names matched.
            return EmptyArray;
        }
        /// <summary>
        /// Four names, made up of two SingleInstance Domain drawing entries and two
        /// RestPerOwnerLifetime view-model entries.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations30(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.Levels.ILastEditedLevelsProvider")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.Levels.LastEditedLevelsProvider), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Drawings.Levels.ILastEditedLevelsProvider)});
            }
            // Keyed on the Fibonacci-expansion interface under
            // Mobile.Domain.Drawings.FibonacciExpansion.Levels.
            if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciExpansion.Levels.ILastEditedFibonacciExpansionLevels")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.FibonacciExpansion.Levels.LastEditedFibonacciExpansionLevels), InstanceKind.SingleInstance, Owned.Container, new System.Type[]{typeof(Mobile.Domain.Drawings.FibonacciExpansion.Levels.ILastEditedFibonacciExpansionLevels)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IMainThreadChartPriceScrollableCollectionViewModel")
            {
                // A chart collection view model registered RestPerOwnerLifetime with
                // Owned.Instances; its array lists only the tested interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.MainThreadChartPriceScrollableCollectionViewModel), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Chart.Trades.IMainThreadChartPriceScrollableCollectionViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Refer.IReferMenuTypeValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Refer.ReferMenuTypeValueSource), InstanceKind.RestPerOwnerLifetime, Owned.Instances, new System.Type[]{typeof(Mobile.ViewModels.Apps.Menu.Items.Refer.IReferMenuTypeValueSource)});
            }
            // Returned when none of the four names matched, which ends the last of the ten lookup
            // methods.
            return EmptyArray;
        }
    }
}
