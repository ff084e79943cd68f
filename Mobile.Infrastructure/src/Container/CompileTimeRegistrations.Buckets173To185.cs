/*
 * Maps a requested service type to hard-coded component registrations for the partial class
 * CompileTimeRegistrations, with one private static lookup method for each number from 173 to 185.
 * Each method compares serviceType.FullName with fixed fully qualified names in order. On the
 * first equal string it returns CreateRegistrations called with an implementation type, an
 * InstanceKind value, an Owned value and the array of service types that implementation is exposed
 * as. When nothing matches it returns EmptyArray. The methods keep no state of their own and never
 * call one another, so the order in which they are called does not change their answers.
 */
namespace Mobile.Infrastructure.Container
{
    using System;
    using Core.Container.Registry;
    using Core.Container.Build;
    using Core.Container.Attributes;
    
    
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Method 173 matches by ordinal, case-sensitive string equality on FullName, not by Type
        /// identity, so any Type whose FullName equals a literal matches whatever assembly it comes
        /// from. A null serviceType throws NullReferenceException on the FullName read. A generic
        /// type parameter has a null FullName and falls through to EmptyArray. A nested type's
        /// FullName contains '+' and so equals none of these dotted literals. The six literals are
        /// distinct, so at most one branch can fire.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations173(Type serviceType)
        {
            // Example: typeof(Mobile.Domain.Repositories.Assets.IAssetRepository).FullName equals
            // this literal, so the call returns CreateRegistrations for the repository class in
            // the Infrastructure Server.Symbol namespace, with InstanceKind.Single and
            // Owned.External, exposed only as IAssetRepository. The key follows the interface's
            // namespace, not the implementation's. If the interface is renamed or moved, this
            // string no longer matches and the lookup quietly returns EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Assets.IAssetRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.MiriNexAssetRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Repositories.Assets.IAssetRepository)});
            if (serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdAutomateUrlService") return CreateRegistrations(typeof(Mobile.Infrastructure.CId.CIdAutomateUrlService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.CId.Configurations.ICIdAutomateUrlService)});
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.IKycProfileSectionsMonitor") return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.KycProfileSectionsMonitor), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Analytic.Monitors.IKycProfileSectionsMonitor)});
            // Unlike most entries, the key here is the concrete view model class, yet the array
            // lists both IPartnerHistoryTabViewModel and the class. A request made with the
            // interface's name does not match this branch. It passes InstanceKind.Dependency with
            // Owned.Internal, the pairing this file uses for most view models, the tutorial
            // states, the test-tool command and the sent-message handler. The other plain one-line
            // entries pass Single with External.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel),
                    typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciRetracementMessageStrategy") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.FibonacciRetracementMessageStrategy), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IFibonacciRetracementMessageStrategy)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IConditionStringCalculator") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ConditionStringCalculator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IConditionStringCalculator)});
            // Reached only when none of the six names above matched. A miss returns EmptyArray
            // instead of throwing, so an unregistered type is an ordinary result here.
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 174 uses the same first-match rule over three names.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations174(Type serviceType)
        {
            // The key is ICIdLoginPersistenceManager, but the array also lists the Domain
            // interface ICIdLoginPersistenceService, so one implementation is registered under two
            // service types. A lookup by the Domain interface's full name matches nothing in this
            // method and ends at EmptyArray below.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ICIdLoginPersistenceManager") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.CIdLoginPersistenceManager), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Connection.CId.ICIdLoginPersistenceManager),
                    typeof(Mobile.Domain.CId.Authentication.ICIdLoginPersistenceService)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedDistanceValueSourceFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.EstimatedDistanceValueSourceFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedDistanceValueSourceFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.IFollowersFilterToolbarItemViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.FollowersFilterToolbarItemViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.IFollowersFilterToolbarItemViewModel)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 175 has the longest chain in this file: a miss costs eight string comparisons
        /// before EmptyArray is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations175(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.TradingSessions.ITradingSessionsCalculator") return CreateRegistrations(typeof(Mobile.Domain.Symbols.TradingSessions.TradingSessionsCalculator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Symbols.TradingSessions.ITradingSessionsCalculator)});
            if (serviceType.FullName == "Mobile.Domain.Symbols.IAssetClassRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.AssetClassRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Symbols.IAssetClassRepository)});
            // A tutorial state passes Dependency with Owned.Internal while the neighbouring
            // entries pass Single with External. The Domain interface key maps to an
            // implementation under Infrastructure.Tutorial.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILogIntoYourDemoAccountTutorialState") return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.LogIntoYourDemoAccountTutorialState), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILogIntoYourDemoAccountTutorialState)});
            // Keyed and exposed by the concrete class itself, with no interface. Only a request
            // with MainThreadDispatcherEventsLogCounter's own full name reaches this branch.
            if (serviceType.FullName == "Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter") return CreateRegistrations(typeof(Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Threading.Monitoring.MainThreadDispatcherEventsLogCounter)});
            if (serviceType.FullName == "Mobile.Domain.Network.INetworkStateProvider") return CreateRegistrations(typeof(Mobile.Infrastructure.Network.NetworkStateProvider), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Network.INetworkStateProvider)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelCollectionFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.TradingCentralLevelViewModelCollectionFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelCollectionFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersLotPersistenceService") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.NewOrdersLotPersistenceService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersLotPersistenceService)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowingStartedFollowerRepository") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.FollowingStartedFollowerRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowingStartedFollowerRepository)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 176 mixes two styles. The first three branches use the one-line form found in the
        /// rest of the file. The two entries under the CId.ELRONEX namespace use block bodies,
        /// fully written enum names and the members InstanceKind.SingleInstance and
        /// Owned.Container, which no other entry in this file passes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations176(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Services.Email.ISendEmailService") return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Email.SendEmailService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Services.Email.ISendEmailService)});
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Countries.IFundsManagementCountriesFilter") return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Countries.FundsManagementCountriesFilter), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Repositories.Countries.IFundsManagementCountriesFilter)});
            // A test-tool tab view model, passed as Dependency with Owned.Internal and exposed
            // only through its interface.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.IStartupPerformanceTestToolFullLogTabViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.StartupPerformanceTestToolFullLogTabViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog.IStartupPerformanceTestToolFullLogTabViewModel)});
            // The braces do not change matching: the comparison is the same ordinal FullName test,
            // and the return leaves the method at once, so the translator check below runs only
            // when this name did not match.
            if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexUrlsFormatter")
            {
                // new [] infers Type[] from its typeof elements, so CreateRegistrations gets the
                // same kind of array as the explicit new Type[] used elsewhere. Only
                // IElronexUrlsFormatter is listed as a service type.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.ELRONEX.ElronexUrlsFormatter), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.CId.ELRONEX.IElronexUrlsFormatter)});
            }
            // IElronexLanguageTranslator and IElronexUrlsFormatter share a namespace but are separate
            // keys. Each resolves only to its own implementation.
            if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexLanguageTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.ELRONEX.ElronexLanguageTranslator), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.CId.ELRONEX.IElronexLanguageTranslator)});
            }
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 177 checks five names whose interfaces come from Connection, Domain,
        /// Infrastructure and ViewModels namespaces, so one lookup method serves types from several
        /// layers.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations177(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Connection.Connection.ServerRequests.IServerRequestFactory") return CreateRegistrations(typeof(Mobile.Connection.Connection.ServerRequests.ServerRequestFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Connection.Connection.ServerRequests.IServerRequestFactory)});
            if (serviceType.FullName == "Mobile.Domain.CId.ProfileManagement.IKycProfileRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.KycProfileRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.CId.ProfileManagement.IKycProfileRepository)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Alerts.ICIdMarginCallPersistenceService") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.CIdMarginCallPersistenceService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.ICIdMarginCallPersistenceService)});
            // An interface declared under ViewModels.Services resolves to a class under
            // Infrastructure.Services. Only the interface's full name is the key.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IShareFileService") return CreateRegistrations(typeof(Mobile.Infrastructure.Services.ShareFileService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Services.IShareFileService)});
            if (serviceType.FullName == "Mobile.Domain.Account.IDefaultCurrencyDetectingServiceForLiveAccount") return CreateRegistrations(typeof(Mobile.Infrastructure.Account.DefaultCurrencyDetectingServiceForLiveAccount), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Account.IDefaultCurrencyDetectingServiceForLiveAccount)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 178 checks five names. All are interface keys, each exposed as that one
        /// interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations178(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trading.Signals.Bbsp.IBbspTargetLoader") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Trading.Signals.Bbsp.BbspTargetLoader), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Trading.Signals.Bbsp.IBbspTargetLoader)});
            if (serviceType.FullName == "Mobile.Domain.CId.Watchlist.IPopularMarketsPerCountryRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.PopularMarketsPerCountryRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.CId.Watchlist.IPopularMarketsPerCountryRepository)});
            if (serviceType.FullName == "Mobile.Domain.Account.ISendEmailConfirmationRequestService") return CreateRegistrations(typeof(Mobile.Infrastructure.Account.SendEmailConfirmationRequestService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Account.ISendEmailConfirmationRequestService)});
            // The pending-order prototype view model is the only Dependency with Owned.Internal
            // entry in this method. The four others pass Single with External.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderPrototypeViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.ChartPendingOrderPrototypeViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderPrototypeViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.ValueSources.ITargetProfitValueSourceFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Common.ValueSources.TargetProfitValueSourceFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Chart.Targets.Common.ValueSources.ITargetProfitValueSourceFactory)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 179 checks five names. In the first three, interface and implementation share a
        /// Domain namespace. In the last two, the implementation lives elsewhere or is a view
        /// model.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations179(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Promises.IBackgroundPromiseExecutor") return CreateRegistrations(typeof(Mobile.Domain.Promises.BackgroundPromiseExecutor), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Promises.IBackgroundPromiseExecutor)});
            if (serviceType.FullName == "Mobile.Domain.Latency.ILatencyMeasurementFactory") return CreateRegistrations(typeof(Mobile.Domain.Latency.LatencyMeasurementFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Latency.ILatencyMeasurementFactory)});
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IUpdateSymbolsInBlotterFilterService") return CreateRegistrations(typeof(Mobile.Domain.Blotter.Filter.Update.UpdateSymbolsInBlotterFilterService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Blotter.Filter.Update.IUpdateSymbolsInBlotterFilterService)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.Deeplink.ISignalDeepLinkCreator") return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.SignalDeepLinkCreator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Services.Deeplink.ISignalDeepLinkCreator)});
            // The credit page element view model passes Dependency with Owned.Internal, unlike the
            // four service and factory entries before it.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.ICreditPageElementViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Controls.BalanceLine.CreditPageElementViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Controls.BalanceLine.ICreditPageElementViewModel)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 180 checks three names. The GUI settings storage key is a Domain.Repositories
        /// interface whose class sits under Infrastructure.Server.Connection.CId.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations180(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.ISymbolSwapTranslator") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolSwapTranslator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Symbol.ISymbolSwapTranslator)});
            if (serviceType.FullName == "Mobile.Domain.Repositories.ICIdGuiSettingsStorage") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.GuiSettings.CIdGuiSettingsStorage), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Repositories.ICIdGuiSettingsStorage)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorPanelTitleCollectionViewModelFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Title.IndicatorPanelTitleCollectionViewModelFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Chart.Panels.Title.IIndicatorPanelTitleCollectionViewModelFactory)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 181 checks six names. The last is written in a different form from the five
        /// before it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations181(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.IDynamicLeverageRepository") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.DynamicLeverageRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Symbols.IDynamicLeverageRepository)});
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFilteredStrategyProviderLoader") return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategyProviderLoader), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFilteredStrategyProviderLoader)});
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycDialogService") return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Dialogs.KycDialogService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Kyc.Dialogs.IKycDialogService)});
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionButton.IFloatingActionButtonCommandProvider") return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ActionButton.FloatingActionButtonCommandProvider), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Controls.ActionButton.IFloatingActionButtonCommandProvider)});
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.ILineAuraRenderer") return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.LineAuraRenderer), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Views.Drawings.ShapeRenderers.ILineAuraRenderer)});
            // This if has no braces, so only the following return depends on it. global:: makes
            // each name resolve from the root namespace rather than from the enclosing
            // Mobile.Infrastructure.Container. It passes InstanceKind.None, a value no other entry
            // here uses, with Owned.Yes, which the AddFunds entry in method 185 also passes. The
            // interface sits under Domain.Partner and the class under Infrastructure.Partner.
            if (serviceType.FullName == "Mobile.Domain.Partner.IMiriNexIBParametersStorage")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Partner.MiriNexIBParametersStorage), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Partner.IMiriNexIBParametersStorage) });
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 182 checks four names. Three pass Single with External; the toolbar item view
        /// model passes Dependency with Internal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations182(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Services.UsaResidency.IUsaResidencyPersistenceService") return CreateRegistrations(typeof(Mobile.Infrastructure.Services.UsaResidency.UsaResidencyPersistenceService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Services.UsaResidency.IUsaResidencyPersistenceService)});
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.ITraderAccountsCacheManager") return CreateRegistrations(typeof(Mobile.Infrastructure.Account.TraderAccountsCacheManager), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Domain.Repositories.Account.ITraderAccountsCacheManager)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IViewModelInitializationService") return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.ViewModelInitializationService), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Services.Navigation.IViewModelInitializationService)});
            // Another toolbar item view model keyed by its interface, passed as Dependency with
            // Owned.Internal like the followers filter item in method 174.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IAutoChartistSymbolAliasesToolbarItemViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.AutoChartistSymbolAliasesToolbarItemViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IAutoChartistSymbolAliasesToolbarItemViewModel)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 183 checks four names, with the same first-match rule and EmptyArray on a miss.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations183(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IUserTimeFormattedValueSourceFactory") return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.UserTimeFormattedValueSourceFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.ValueSources.IUserTimeFormattedValueSourceFactory)});
            // The implementation's name ends in Provider while the key is
            // IOpenDemoAccountPageService. The mapping is written out explicitly, so nothing here
            // depends on the interface and class names lining up.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.IOpenDemoAccountPageService") return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Demo.OpenDemoAccountPageServiceProvider), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.CreateAccount.Demo.IOpenDemoAccountPageService)});
            // A test-tool command passed as Dependency with Owned.Internal.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICheckRaiseEventWithoutSubscribersCommand") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.CheckRaiseEventWithoutSubscribersCommand), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICheckRaiseEventWithoutSubscribersCommand)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowingStoppedFollowerRepository") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.FollowingStoppedFollowerRepository), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowingStoppedFollowerRepository)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 184 checks seven names, the second longest chain in this file after method 175.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations184(Type serviceType)
        {
            // The sent-message handler is exposed both as ISentMessageLogHandler and as the
            // pipeline's IOutboundHandler, passed as Dependency with Owned.Internal. Only the
            // ISentMessageLogHandler name is a key in this method, so a request with
            // IOutboundHandler's full name falls through to EmptyArray.
            if (serviceType.FullName == "Mobile.Connection.Handlers.Outbound.ISentMessageLogHandler") return CreateRegistrations(typeof(Mobile.Connection.Handlers.Outbound.SentMessageLogHandler), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.Connection.Handlers.Outbound.ISentMessageLogHandler),
                    typeof(Mobile.Connection.Connection.Pipelines.IOutboundHandler)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.IStopLossTakeProfitChangeRecordTranslator") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Trading.StopLossTakeProfitChangeRecordTranslator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Trading.IStopLossTakeProfitChangeRecordTranslator)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IAssetLoader") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.AssetLoader), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Symbol.IAssetLoader)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ICIdAuthenticator") return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.CIdAuthenticator), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Server.Connection.CId.ICIdAuthenticator)});
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IUnknownBlotterItemFactory") return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Items.UnknownBlotterItemFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.Infrastructure.Blotter.Items.IUnknownBlotterItemFactory)});
            // The command view model is the only entry in this method passed as Dependency with
            // Owned.Internal. The six others pass Single with External.
            if (serviceType.FullName == "Mobile.ViewModels.Commands.CommandViewModel.ICommandViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Commands.CommandViewModel.CommandViewModel), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.ViewModels.Commands.CommandViewModel.ICommandViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection.ICreateOrderTabFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection.CreateOrderTabFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection.ICreateOrderTabFactory)});
            return EmptyArray;
        }
        
        /// <summary>
        /// Method 185 checks three names. The last is keyed by a concrete class and passes
        /// InstanceKind.PerResolve with Owned.Yes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations185(Type serviceType)
        {
            // The trade-buttons tutorial state follows the other tutorial state in method 175:
            // Domain interface key, Infrastructure implementation, Dependency with Owned.Internal.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITradeButtonsTutorialState") return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons.TradeButtonsTutorialState), InstanceKind.Dependency, Owned.Internal, new Type[] {
                    typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITradeButtonsTutorialState)});
            if (serviceType.FullName == "Mobile.ViewModels.Commands.Positions.IPositionTradingCommandsFactory") return CreateRegistrations(typeof(Mobile.ViewModels.Commands.Positions.PositionTradingCommandsFactory), InstanceKind.Single, Owned.External, new Type[] {
                    typeof(Mobile.ViewModels.Commands.Positions.IPositionTradingCommandsFactory)});
            // As with the partner history tab, both IAddFundsViewModel and the class are listed,
            // but only the class name is matched here. One per screen, as under the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsViewModel") return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsViewModel), InstanceKind.PerResolve, Owned.Yes, new Type[] {
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.IAddFundsViewModel),
                    typeof(Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.AddFundsViewModel)});
            // Returned when none of the three names matched. A request with IAddFundsViewModel's
            // full name also ends here, because this method's keys include only the AddFunds class
            // name.
            return EmptyArray;
        }
    }
}
