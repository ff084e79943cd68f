/*
 * Turns a requested service type into its component registrations for nine buckets, numbered 328
 * to 336, of a partial registration class. Each GetRegistrationsNNN method compares the argument's
 * FullName with a fixed list of string literals, one after another. On the first match it passes
 * four things to CreateRegistrations: the implementation type, an InstanceKind, an Owned flag and
 * the exposed service types. If nothing matches it returns EmptyArray. The methods keep no state
 * and read only the argument's FullName, so they can be called in any order. Matching is by name
 * text rather than type identity, so a type from another assembly with the same full name would
 * also match.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Bucket 328 checks four names. Worked example: typeof(IActivateAccountService) fails the
        /// first comparison and matches the second. That returns a Singleton, Owned.No registration
        /// of ActivateAccountService. A name outside these four reaches EmptyArray. A null
        /// serviceType throws NullReferenceException on the first FullName access, before any
        /// comparison is made.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations328(System.Type serviceType)
        {
            // FullName is the namespace-qualified name without the assembly, and string ==
            // compares ordinally and case-sensitively. Each literal must therefore match the
            // interface's declared namespace and casing exactly. A mistyped literal makes the
            // lookup silently return EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.PendingOrder.ISymbolPendingOrderViewModel")
            {
                // Throughout this file, every Transient entry is paired with Owned.Yes and every
                // Singleton entry with Owned.No. New entries keep that pairing. The exposed-types
                // array here holds only the interface, so the concrete view model is not listed as
                // a service of its own.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.PendingOrder.SymbolPendingOrderViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Symbols.Trade.PendingOrder.ISymbolPendingOrderViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.IActivateAccountService")
            {
                // Singleton with Owned.No. The single exposed type is the same interface whose
                // name was matched on the line above, which is the most common shape in this file.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.ActivateAccountService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Kyc.IActivateAccountService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IIndicatorRepositoryItemsFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.IndicatorList.IndicatorRepositoryItemsFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.IndicatorList.IIndicatorRepositoryItemsFactory) });
            }

            // This is the last check in bucket 328. Names within each method are distinct, so the
            // order of the checks changes which comparisons run but never which registration comes
            // back.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentImagePreviewViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatMessageAttachmentImagePreviewViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatMessageAttachmentImagePreviewViewModel) });
            }

            // Reached whenever the name is not one of this bucket's four, including names that
            // another bucket in this file does handle. The caller gets an empty array, not null.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 329 checks five names. Three view models or commands and one promise are
        /// Transient, and one daemon is a Singleton.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations329(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedLiveAccountPromise")
            {
                // The promise type is registered Transient with Owned.Yes, like the view models.
                // Only CreateDefaultLinkedLiveAccountPromise is registered under this interface
                // name.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.CreateDefaultLinkedLiveAccountPromise), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedLiveAccountPromise) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IMoveToViewForTutorialDaemon")
            {
                // The daemon is a Singleton with Owned.No, so it follows the singleton pairing
                // instead of the transient one used by the entries around it.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.MoveToViewForTutorialDaemon), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial.IMoveToViewForTutorialDaemon) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.RegularTrade.ISymbolRegularTradeViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.RegularTrade.SymbolRegularTradeViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Symbols.Trade.RegularTrade.ISymbolRegularTradeViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.CreateFirstAccountInBrowserDialogViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog.ICreateFirstAccountInBrowserDialogViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IToggleChartTestToolsCommand")
            {
                // The test-tools command is registered by the same plain name comparison as every
                // other entry, with no extra condition around it.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ToggleChartTestToolsCommand), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IToggleChartTestToolsCommand) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 330 checks five names. Unlike most buckets, two of its keys are concrete class
        /// names rather than interfaces, and three of its entries expose more than one service
        /// type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations330(System.Type serviceType)
        {
            // The key is the concrete class name. The registration exposes both
            // IActiveStateClockService, from the separate Mobile.Domain.Time namespace, and the
            // class itself. Asking this method for typeof(IActiveStateClockService) returns
            // EmptyArray, because only the class name is compared here.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.ActiveStateClockService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.ActiveStateClockService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Domain.Time.IActiveStateClockService), typeof(global::Mobile.Infrastructure.Services.ActiveStateClockService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Settings.ISettingsViewModel")
            {
                // Worked example: typeof(ISettingsViewModel) fails the first check and matches
                // this one. The result is a Transient, Owned.Yes SettingsViewModel exposed as both
                // ISettingsViewModel and SettingsViewModel. Passing typeof(SettingsViewModel) to
                // this method instead returns EmptyArray, even though that class appears in the
                // exposed list.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.SettingsViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Settings.ISettingsViewModel), typeof(global::Mobile.ViewModels.Settings.SettingsViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderTakeProfitViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderTakeProfitViewModelFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderTakeProfitViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUnitDefaultSizeService")
            {
                // The Persistence service sits under the CreateOrder namespace and is registered
                // as a Singleton with Owned.No.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.UnitDefaultSizeService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUnitDefaultSizeService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel")
            {
                // This is the reverse of the settings entry. The key is the concrete
                // MainHistoryTabViewModel, while the exposed list also carries
                // IMainHistoryTabViewModel. Only the class name is compared, so a lookup by the
                // interface gets EmptyArray in this method.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IMainHistoryTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.History.MainHistoryTabViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 331 checks six names. It mixes singleton value sources and factories with two
        /// Transient view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations331(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Account.ICurrentAccountRibbonVisibilityValueSource")
            {
                // A registration from the Mobile.Domain namespace is kept alongside the view-model
                // registrations. The literal and both types all use the Mobile.Domain.Account
                // namespace.
                return CreateRegistrations(typeof(global::Mobile.Domain.Account.CurrentAccountRibbonVisibilityValueSource), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Domain.Account.ICurrentAccountRibbonVisibilityValueSource) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentHandlerFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentHandlerFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentHandlerFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Commands.FollowUs.IFollowUsCommandFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.FollowUs.FollowUsCommandFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Commands.FollowUs.IFollowUsCommandFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ChartTutorialViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateOnePointAndOneDevicePxPointRenderingModelService")
            {
                // This key and the implementation both use the full
                // DuplicateOnePointAndOneDevicePxPointRenderingModelService name. The literal
                // above must repeat that name exactly, casing included.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.DuplicateOnePointAndOneDevicePxPointRenderingModelService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateOnePointAndOneDevicePxPointRenderingModelService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter.StrategyProvidersFilterViewModel")
            {
                // The concrete filter view model is its own key and its own single exposed
                // service. No interface is involved, so a lookup must pass the class itself.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter.StrategyProvidersFilterViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter.StrategyProvidersFilterViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 332 checks seven names. Two of them map an interface to an implementation in a
        /// different namespace.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations332(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.CId.Storage.ICidTimezoneShiftSyncService")
            {
                // The key's namespace, Mobile.Domain.CId.Storage, differs from the
                // implementation's namespace, Mobile.Infrastructure.Server.CId. The literal has to
                // follow the interface's namespace, because that is what FullName reports for the
                // requested type.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.CId.CidTimezoneShiftSyncService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Domain.CId.Storage.ICidTimezoneShiftSyncService) });
            }

            if (serviceType.FullName == "Mobile.AlgoModel.Controllers.Indicators.IBigIndicatorController")
            {
                // IBigIndicatorController resolves to MobileBigIndicatorController, a Transient,
                // Owned.Yes type whose class name carries an extra Mobile prefix.
                return CreateRegistrations(typeof(global::Mobile.AlgoModel.Controllers.Indicators.MobileBigIndicatorController), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.AlgoModel.Controllers.Indicators.IBigIndicatorController) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Connection.IReconnectWhenCriticalSymbolPropertiesChangesService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.ReconnectWhenCriticalSymbolPropertiesChangesService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Connection.IReconnectWhenCriticalSymbolPropertiesChangesService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommandFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentCommandFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentCommandFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartPositionViewModel")
            {
                // The chart position view model is Transient with Owned.Yes, and the interface is
                // its only exposed service.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.ChartPositionViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Trades.Positions.IChartPositionViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.IBbspNeutralTargetPricesViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.BbspNeutralTargetPricesViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.IBbspNeutralTargetPricesViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IWithdrawalMenuItemViewModel")
            {
                // This is the last check in bucket 332. A name that matches none of the seven
                // returns EmptyArray on the next lines.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.WithdrawalMenuItemViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IWithdrawalMenuItemViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 333 checks four names: two Singleton infrastructure services and two Transient
        /// ones from the ViewModels namespaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations333(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Translators.IStrategyProviderTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Translators.StrategyProviderTranslator), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Translators.IStrategyProviderTranslator) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Network.IHttpClientWrapper")
            {
                // The HTTP client wrapper is a Singleton with Owned.No. It is exposed only through
                // IHttpClientWrapper, so asking this method for HttpClientWrapper returns
                // EmptyArray.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Network.HttpClientWrapper), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Network.IHttpClientWrapper) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Tutorial.TutorialViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Tutorial.ITutorialViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerRepositoryRefreshService")
            {
                // The refresh service is registered Transient with Owned.Yes. The other service
                // entries in this bucket are singletons.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerRepositoryRefreshService), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerRepositoryRefreshService) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 334 checks ten names, together with bucket 335 the most in this file. It covers
        /// server value sources, translators, persistence, navigation, colour calculation, chart
        /// view models and a renderer from Mobile.Views.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations334(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources.IPositionSpotValuesValueSourceFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources.PositionSpotValuesValueSourceFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources.IPositionSpotValuesValueSourceFactory) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchOrderResponseToDomainTranslator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.WatchlistSearchOrderResponseToDomainTranslator), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistSearchOrderResponseToDomainTranslator) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Json.IJsonProxyCloudConfigurationValidator")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Json.JsonProxyCloudConfigurationValidator), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Json.IJsonProxyCloudConfigurationValidator) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.IStorageCollection")
            {
                // The IStorageCollection key resolves to MobileStorageCollection in the Migration
                // sub-namespace. It is Transient with Owned.Yes, so it follows the transient
                // pairing although it is not a view model.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Persistence.Migration.MobileStorageCollection), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.Infrastructure.Persistence.IStorageCollection) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.INavigationService")
            {
                // INavigationService maps to NavigationQueueManager in the BackStack
                // sub-namespace, a Singleton with Owned.No. The implementation's name does not
                // mirror the interface, so the key literal must name the interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Navigation.BackStack.NavigationQueueManager), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Services.Navigation.INavigationService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale.IColorScaleCalculatorFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale.ColorScaleCalculatorFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale.IColorScaleCalculatorFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineCollectionViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IndicatorLineCollectionViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.IIndicatorLineCollectionViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel")
            {
                // PositionViewModel is exposed as both IPositionViewModel and itself, but only the
                // interface name is compared. A lookup by the concrete class returns EmptyArray
                // here.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.IPositionViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.PositionViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentInfoFormatter")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.ChatAttachmentInfoFormatter), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentInfoFormatter) });
            }

            if (serviceType.FullName == "Mobile.Views.Drawings.IPitchforkRenderer")
            {
                // The renderer comes from Mobile.Views rather than Mobile.ViewModels, and it is a
                // Singleton with Owned.No like the other non-view-model entries.
                return CreateRegistrations(typeof(global::Mobile.Views.Drawings.PitchforkRenderer), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Views.Drawings.IPitchforkRenderer) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 335 checks ten names. It holds one entry with two exposed interfaces and the only
        /// entry in this file registered with InstanceKind.FactoryImplicit.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations335(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient")
            {
                // One Singleton SpotQuoteClient is exposed as both ISpotQuoteSubscriptionClient
                // and ISpotQuoteReceiveClient. Only the receive interface is compared here, so
                // typeof(ISpotQuoteSubscriptionClient) passed to this method returns EmptyArray.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.SpotQuoteClient), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteSubscriptionClient), typeof(global::Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.CIdProtoAuthRequestsFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.IFirebaseReferralLinkMonitor")
            {
                // The Firebase referral monitor is a Singleton with Owned.No. Firebase here is
                // only part of the type names matched and registered.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.FirebaseReferralLinkMonitor), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Analytic.Monitors.IFirebaseReferralLinkMonitor) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseUTMDataAlreadySentService")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.FirebaseUTMDataAlreadySentService), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Analytic.Monitors.CampaignData.IFirebaseUTMDataAlreadySentService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModelFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.SymbolTradeViewModelFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Symbols.Trade.ISymbolTradeViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountLeveragesValueSource")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Demo.CreateDemoAccountLeveragesValueSource), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.CreateAccount.Demo.ICreateDemoAccountLeveragesValueSource) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionDetailsViewModelFactory")
            {
                // The position protection factory is registered as a Singleton with Owned.No,
                // exposed only through its interface.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Protection.PositionProtectionDetailsViewModelFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionDetailsViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IHorizontalLineCoordinateParametersFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.HorizontalLineCoordinateParametersFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IHorizontalLineCoordinateParametersFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealChartPointsCalculator")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.ClosingDealChartPointsCalculator), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services.IClosingDealChartPointsCalculator) });
            }

            // This entry has a different form from the others. It has no braces, uses fully
            // qualified InstanceKind and Owned names, and uses InstanceKind.FactoryImplicit with
            // Owned.Yes. It passes the service type as a single argument instead of a new Type[].
            // That compiles only if CreateRegistrations takes a params array or has a matching
            // overload. The exposed service is still just IPositionClosedItemViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionClosedItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.PositionClosedItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionClosedItemViewModel));
            // Reached when none of the ten names match, including after the unbraced
            // FactoryImplicit check above fails.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 336 checks five names: two Singleton server factories and three Transient entries
        /// from the ViewModels namespaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations336(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IGetAssetPromiseFactory")
            {
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.GetAssetPromiseFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.Symbol.IGetAssetPromiseFactory) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Server.PipelineFactories.ITradingPipelineFactory")
            {
                // The trading pipeline factory is a Singleton with Owned.No, like most factory
                // entries in this file.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.PipelineFactories.TradingPipelineFactory), InstanceKind.Singleton, Owned.No, new System.Type[] { typeof(global::Mobile.Infrastructure.Server.PipelineFactories.ITradingPipelineFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralCollectionViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralCollectionViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralCollectionViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory.ICreateMarketOrderParametersFromSymbolContextFactory")
            {
                // The other factory entries in this file that use Transient or Singleton are all
                // Singleton with Owned.No. This one is Transient with Owned.Yes, so it follows the
                // transient pairing instead.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory.CreateMarketOrderParametersFromSymbolContextFactory), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory.ICreateMarketOrderParametersFromSymbolContextFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ISortStrategyProvidersToolbarItemViewModel")
            {
                // The sort toolbar item view model is Transient with Owned.Yes and exposed only
                // through its interface. After this check, any unmatched name falls to EmptyArray.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.SortStrategyProvidersToolbarItemViewModel), InstanceKind.Transient, Owned.Yes, new System.Type[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ISortStrategyProvidersToolbarItemViewModel) });
            }

            return EmptyArray;
        }
    }
}
