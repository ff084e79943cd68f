/*
 * Maps a requested service type to its prebuilt container registrations for buckets 51 to 59. Each
 * GetRegistrationsNN method compares the type's FullName with a fixed set of string literals. On
 * the first match it passes four things to CreateRegistrations: the implementation type, its
 * instance kind, its ownership mode and the service types it answers for. If nothing matches, it
 * returns EmptyArray. The methods share no state and can be called in any order, and nothing in
 * them chooses the bucket for a type. A registered type that is renamed or moved without its
 * literal being edited here is no longer matched.
 */
namespace Mobile.Infrastructure.Container
{
    using System;

    using Core.Container.Attributes;
    using Core.Container.Registry;
    using Core.Tools.Implementation.Threading;
    using Core.Tools.Threading;

    using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
    using Mobile.Infrastructure.Server.Connection.CId.Authentication;
    using Mobile.Infrastructure.Server.ProfileManagement.Translation;
    using Mobile.Infrastructure.Server.Translators;
    using Mobile.Infrastructure.Server.Symbol.LightSymbols;
    using Mobile.Infrastructure.Tutorial;
    using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
    using Mobile.ViewModels.CId.Elronex;
    using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
    using Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel;
    using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
    using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
    using Mobile.ViewModels.Chart.IndicatorList.Lines;
    using Mobile.ViewModels.Chart.Panels;
    using Mobile.ViewModels.Chart.Panels.ScalePrecision;
    using Mobile.ViewModels.Chart.Settings.Period;
    using Mobile.ViewModels.Chart.Symbol;
    using Mobile.ViewModels.CreateAccount;
    using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Items.AppleHiddenEmailForbidden;
    using Mobile.ViewModels.Instrumentation.Collections;
    using Mobile.ViewModels.Localization;
    using Mobile.ViewModels.Services;
    using Mobile.ViewModels.Services.Files.Adapters;
    using Mobile.ViewModels.Services.Navigation;
    using Mobile.ViewModels.Services.QuickTrade;
    using Mobile.ViewModels.Symbols.Info.Providers.Size;
    using Mobile.ViewModels.TestTools;
    using Mobile.ViewModels.TestTools.BugTemplate;
    using Mobile.ViewModels.TestTools.MemoryTraffic;
    using Mobile.ViewModels.TestTools.StartupPerformance;
    using Mobile.ViewModels.TradeWatch.Deals;
    using Mobile.ViewModels.Apps.CopyApp.Copying;
    using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
    using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;
    using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
    using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
    using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;
    using Mobile.ViewModels.ValueSources.Positions;
    using Mobile.ViewModels.ValueSources.Profit;
    using Mobile.Domain.Assets.DepositAsset;
    using Mobile.Domain.CId.Authentication;
    using Mobile.Domain.Connection.Logging;
    using Mobile.Domain.Protection.StopLoss;
    using Mobile.Domain.Tutorial;
    using Mobile.Domain.Trade.Calculations;
    using Mobile.Infrastructure.Connection.BestProxy;
    using Mobile.Infrastructure.DeepLinks;
    using Mobile.Infrastructure.Pushes.Messages;
    using Mobile.Infrastructure.Pushes.Messages.Notifications;
    
    using Core.Container.Build;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Bucket 51 has eight names. Each check returns as soon as it matches, and no two literals
        /// here are equal, so the order of the checks does not change the answer. The comparison is
        /// ordinal and case-sensitive, so a literal that differs from FullName by a single letter
        /// never matches. A null serviceType throws a NullReferenceException when FullName is read.
        /// A type whose FullName is null matches no literal and gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations51(Type serviceType)
        {
            // This check tests the class name, not IInvokeActionService. Within this method only a
            // request for the class reaches this registration, even though the registration lists
            // both the interface and the class as types it serves.
            if (serviceType.FullName == "Core.Tools.Implementation.Threading.InvokeActionInSeparateThreadService")
            {
                // The arguments are the implementation type, the instance kind, the ownership
                // mode, and then the service types the registration answers for. Here two service
                // types follow, the interface first and the class second.
                return CreateRegistrations(
                    typeof(InvokeActionInSeparateThreadService),
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IInvokeActionService),
                    typeof(InvokeActionInSeparateThreadService));
            }
            // In this file every entry with InstanceKind.Instance passes Owned.Yes, and every
            // entry with InstanceKind.Single passes Owned.Auto. Copying an entry as a template
            // carries both settings across, so change them together.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.INotNowTutorialState")
            {
                return CreateRegistrations(
                    typeof(NotNowTutorialState), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(INotNowTutorialState));
            }
            // Like the tutorial state above, this view model uses Instance with Owned.Yes, while
            // the redirector below uses Single with Owned.Auto.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.StartupPerformance.IPerformanceMeasureDetailsViewModel")
            {
                return CreateRegistrations(
                    typeof(PerformanceMeasureDetailsViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IPerformanceMeasureDetailsViewModel));
            }
            // The interface and the implementation differ only by the leading I. The literal
            // carries the interface's namespace, Mobile.ViewModels.Services, and has to equal its
            // full name exactly.
            if (serviceType.FullName == "Mobile.ViewModels.Services.IAutomaticRedirector")
            {
                return CreateRegistrations(
                    typeof(AutomaticRedirector), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IAutomaticRedirector));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeCheckToleranceSettingsService")
            {
                // The implementation has a different prefix from the interface it serves. Any
                // request for the tolerance settings service by this name gets the Elronex
                // implementation, shared as a single instance.
                return CreateRegistrations(
                    typeof(ElronexQuickTradeCheckToleranceSettingsService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IQuickTradeCheckToleranceSettingsService));
            }
            // The implementation adds a Mobile prefix that the interface lacks. The class behind
            // this service is MobileSymbolSizePropertiesConfiguration, not a class named after the
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Size.ISymbolSizePropertiesConfiguration")
            {
                return CreateRegistrations(
                    typeof(MobileSymbolSizePropertiesConfiguration), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ISymbolSizePropertiesConfiguration));
            }
            // This value source is registered as Instance with Owned.Yes, unlike the factory that
            // follows in this bucket, which is Single.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.ICurrentGslDistanceValueSource")
            {
                return CreateRegistrations(
                    typeof(CurrentGslDistanceValueSource), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(ICurrentGslDistanceValueSource));
            }
            // Every type named as a factory in this file is registered as Single with Owned.Auto,
            // and this entry follows that pattern.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.IFollowerViewModelFactory")
            {
                return CreateRegistrations(
                    typeof(FollowerViewModelFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IFollowerViewModelFactory));
            }
            // None of the eight names matched, so the method answers with EmptyArray instead of a
            // registration.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 52 has three names. All three are registered as Single with Owned.Auto, and each
        /// serves only its own interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations52(Type serviceType)
        {
            // Only the name string is compared. A type with the full name of INewsTranslator from
            // any assembly would match here too.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.INewsTranslator")
            {
                return CreateRegistrations(
                    typeof(NewsTranslator), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(INewsTranslator));
            }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ICryptoUnitQuestionTranslator")
            {
                return CreateRegistrations(
                    typeof(CryptoUnitQuestionTranslator), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ICryptoUnitQuestionTranslator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorItemViewModelFactory")
            {
                return CreateRegistrations(
                    typeof(PeriodSelectorItemViewModelFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IPeriodSelectorItemViewModelFactory));
            }
            // Reached when neither translator nor the period-selector factory matched in bucket
            // 52.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 53 has seven names. It mixes Single services and factories with Instance
        /// commands, adapters and view models.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations53(Type serviceType)
        {
            // This Domain tutorial service is registered as Single, while every tutorial state in
            // this file is registered as Instance.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IGetPositionOrMoveToFinishedStateService")
            {
                return CreateRegistrations(
                    typeof(GetPositionOrMoveToFinishedStateService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IGetPositionOrMoveToFinishedStateService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Profit.IProfitValuesFactory")
            {
                return CreateRegistrations(
                    typeof(ProfitValuesFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IProfitValuesFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.ITestToolsItemViewModelFactory")
            {
                return CreateRegistrations(
                    typeof(TestToolsItemViewModelFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ITestToolsItemViewModelFactory));
            }
            // This command type is registered as Instance with Owned.Yes, the same settings as the
            // file-pick adapter that follows.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.BugTemplate.IShowPromptReviewDialogCommand")
            {
                return CreateRegistrations(
                    typeof(ShowPromptReviewDialogCommand), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IShowPromptReviewDialogCommand));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.IPickFileAdapter")
            {
                return CreateRegistrations(
                    typeof(PickFileAdapter), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IPickFileAdapter));
            }
            // This dialog service is registered as Single. The toolbar item view model below is
            // registered as Instance instead.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher.IChartDrawingsSetUpSwitcherDialogService")
            {
                return CreateRegistrations(
                    typeof(ChartDrawingsSetUpSwitcherDialogService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IChartDrawingsSetUpSwitcherDialogService));
            }
            // The literal has to spell out every namespace segment exactly as the interface is
            // declared, including TabToolbarItems.ViewModels.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProvidersViewModeSwitcherToolbarItemViewModel")
            {
                return CreateRegistrations(
                    typeof(StrategyProvidersViewModeSwitcherToolbarItemViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IStrategyProvidersViewModeSwitcherToolbarItemViewModel));
            }
            // Reached when none of the seven names in bucket 53 matched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 54 has seven names. Only the details card view model is registered as Instance;
        /// the other six are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations54(Type serviceType)
        {
            // This literal names a Mobile.Infrastructure interface, while most other names in this
            // bucket sit under Mobile.ViewModels.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IProxyListDownloadManager")
            {
                return CreateRegistrations(
                    typeof(ProxyListDownloadManager), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IProxyListDownloadManager));
            }
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Positions.ISymbolPositionsCountValueSourceFactory")
            {
                return CreateRegistrations(
                    typeof(SymbolPositionsCountValueSourceFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ISymbolPositionsCountValueSourceFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Collections.IExpandableCollectionAdapterFactory")
            {
                return CreateRegistrations(
                    typeof(ExpandableCollectionAdapterFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IExpandableCollectionAdapterFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.IBrokerItemSelectorViewModelFactory")
            {
                return CreateRegistrations(
                    typeof(BrokerItemSelectorViewModelFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IBrokerItemSelectorViewModelFactory));
            }
            // This drawing message strategy is registered as Single with Owned.Auto, the same
            // settings as the factories around it.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.ITextMessageStrategy")
            {
                return CreateRegistrations(
                    typeof(TextMessageStrategy), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ITextMessageStrategy));
            }
            // This is the one Instance entry of bucket 54, with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details.ISymbolOverviewDetailsCardViewModel")
            {
                return CreateRegistrations(
                    typeof(SymbolOverviewDetailsCardViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(ISymbolOverviewDetailsCardViewModel));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionUpdateService")
            {
                return CreateRegistrations(
                    typeof(MarketDepthCollectionUpdateService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IMarketDepthCollectionUpdateService));
            }
            // Reached when none of the seven names in bucket 54 matched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 55 has four names. One of them registers its type under two service interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations55(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.IPushTranslator")
            {
                return CreateRegistrations(
                    typeof(PushTranslator), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IPushTranslator));
            }
            // This onboarding ribbon view model is registered as Instance with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.AppleHiddenEmailForbidden.IAppleHiddenEmailViewModel")
            {
                return CreateRegistrations(
                    typeof(AppleHiddenEmailViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IAppleHiddenEmailViewModel));
            }
            // This check matches only the provider interface, yet the registration also lists
            // IFullScreenChartSymbolSetter. The reading side and the setting side therefore come
            // from one CreateRegistrations call. A request made by the setter's own name finds
            // nothing in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Symbol.IFullScreenChartSymbolProvider")
            {
                return CreateRegistrations(
                    typeof(FullScreenChartSymbolProvider), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IFullScreenChartSymbolProvider),
                    typeof(IFullScreenChartSymbolSetter));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ITakeProfitMinDistanceValueSourceFactory")
            {
                return CreateRegistrations(
                    typeof(TakeProfitMinDistanceValueSourceFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ITakeProfitMinDistanceValueSourceFactory));
            }
            // Reached when none of the four names in bucket 55 matched, which includes a request
            // made by IFullScreenChartSymbolSetter's name.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 56 has four names: three are registered as Instance with Owned.Yes and one as
        /// Single with Owned.Auto.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations56(Type serviceType)
        {
            // This Domain provider is registered as Instance with Owned.Yes, while the Domain
            // services in other buckets, such as the profit calculation service, are Single.
            if (serviceType.FullName == "Mobile.Domain.Assets.DepositAsset.IDepositToUsdExchangerProvider")
            {
                return CreateRegistrations(
                    typeof(DepositToUsdExchangerProvider), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IDepositToUsdExchangerProvider));
            }
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IThankYouForFillingKycTutorialState")
            {
                return CreateRegistrations(
                    typeof(ThankYouForFillingKycTutorialState), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IThankYouForFillingKycTutorialState));
            }
            // This is the only Single entry of bucket 56.
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.ColorPicker.Standard.IStandardColorSelectionService")
            {
                return CreateRegistrations(
                    typeof(StandardColorSelectionService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IStandardColorSelectionService));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.ScalePrecision.IIndicatorPanelScalePrecisionValueSource")
            {
                return CreateRegistrations(
                    typeof(IndicatorPanelScalePrecisionValueSource), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IIndicatorPanelScalePrecisionValueSource));
            }
            // Reached when none of the four names in bucket 56 matched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 57 has five names: three Single services and two Instance types.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations57(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IProfitCalculationService")
            {
                return CreateRegistrations(
                    typeof(ProfitCalculationServiceImplementation), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IProfitCalculationService));
            }
            if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ICIdAuthCredentialsResetChecker")
            {
                return CreateRegistrations(
                    typeof(CIdAuthCredentialsResetChecker), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ICIdAuthCredentialsResetChecker));
            }
            // Like the performance-measure details view model in bucket 51, this test-tools view
            // model is registered as Instance with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.IMemoryTrafficAllocationDetailsViewModel")
            {
                return CreateRegistrations(
                    typeof(MemoryTrafficAllocationDetailsViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IMemoryTrafficAllocationDetailsViewModel));
            }
            // This collection type is registered as Instance with Owned.Yes, the same settings
            // this file uses for view models.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IMenuItemsObservableCollection")
            {
                return CreateRegistrations(
                    typeof(MenuItemsObservableCollection), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IMenuItemsObservableCollection));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelMoveShapeService")
            {
                return CreateRegistrations(
                    typeof(EquidistantPriceChannelMoveShapeService), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IEquidistantPriceChannelMoveShapeService));
            }
            // Reached when none of the five names in bucket 57 matched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 58 has five names: two Single entries first, then three Instance entries.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations58(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.LightSymbols.IRepositoryItemByKeyMapFactory")
            {
                return CreateRegistrations(
                    typeof(RepositoryItemByKeyMapFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IRepositoryItemByKeyMapFactory));
            }
            if (serviceType.FullName == "Mobile.ViewModels.TradeWatch.Deals.IBuySellVolumesCalculator")
            {
                return CreateRegistrations(
                    typeof(BuySellVolumesCalculator), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IBuySellVolumesCalculator));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IIsPeriodSeparatorsVisibleViewModel")
            {
                return CreateRegistrations(
                    typeof(IsPeriodSeparatorsVisibleViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IIsPeriodSeparatorsVisibleViewModel));
            }
            // This prototype type is registered as Instance with Owned.Yes, as are the two view
            // models around it.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertPrototype")
            {
                return CreateRegistrations(
                    typeof(PriceAlertPrototype), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IPriceAlertPrototype));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info.ICIdPositionDetailsInfoCardViewModel")
            {
                return CreateRegistrations(
                    typeof(CIdPositionDetailsInfoCardViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(ICIdPositionDetailsInfoCardViewModel));
            }
            // Reached when none of the five names in bucket 58 matched.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 59 has eight names. It is the only bucket here whose entries use four instance
        /// kinds: Singleton, Instance, Single and Factory.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations59(Type serviceType)
        {
            // This entry is written on one line with global:: qualified names, so it needs no
            // using for Mobile.ViewModels.Controls.Protections. It is the only entry in this file
            // that passes InstanceKind.Singleton and Owned.No, and the only one that spells Owned
            // with its Core.Container.Build namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IMinStopLossPipsValueValidator")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.MinStopLossPipsValueValidator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Controls.Protections.IMinStopLossPipsValueValidator));
            }

            if (serviceType.FullName == "Mobile.Domain.Protection.StopLoss.IStopLossStateValueSource")
            {
                return CreateRegistrations(
                    typeof(StopLossStateValueSource), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IStopLossStateValueSource));
            }
            // This check matches a concrete class name, not an interface, and the class is
            // registered as its own service. Consumers have to ask for SslCertificateErrorLogger
            // itself.
            if (serviceType.FullName == "Mobile.Domain.Connection.Logging.SslCertificateErrorLogger")
            {
                return CreateRegistrations(
                    typeof(SslCertificateErrorLogger), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(SslCertificateErrorLogger));
            }
            // This tutorial state is registered as Instance with Owned.Yes, like the other two
            // tutorial states in this file.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOneStepAwayFromTradingLiveTutorialState")
            {
                return CreateRegistrations(
                    typeof(OneStepAwayFromTradingLiveTutorialState), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(IOneStepAwayFromTradingLiveTutorialState));
            }
            // This deep-link handler is registered as Single with Owned.Auto.
            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.IStartupDeeplinkAccountHandler")
            {
                return CreateRegistrations(
                    typeof(StartupDeeplinkAccountHandler), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IStartupDeeplinkAccountHandler));
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Lines.ILineStyleParameterViewModelFactory")
            {
                return CreateRegistrations(
                    typeof(LineStyleParameterViewModelFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(ILineStyleParameterViewModelFactory));
            }
            // This is the second of two factory entries in bucket 59; both are Single with
            // Owned.Auto.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.Formatter.IPriceDistanceFormatterFactory")
            {
                return CreateRegistrations(
                    typeof(PriceDistanceFormatterFactory), 
                    Core.Container.Attributes.InstanceKind.Single,
                    Owned.Auto, 
                    typeof(IPriceDistanceFormatterFactory));
            }
            // As with the reset-password view model, the class name is tested while the interface
            // and the class are both registered. Only the class name leads to this registration
            // here.
            // Made by its factory, one per screen, as its Export: the back stack disposes the screen it closes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.StopCopyingViewModel")
            {
                // InstanceKind.Factory appears only in this entry of the file. Like the other
                // two-service entries here, it lists the interface first and the class second.
                return CreateRegistrations(
                    typeof(StopCopyingViewModel), 
                    Core.Container.Attributes.InstanceKind.Factory,
                    Owned.Yes,
                    typeof(IStopCopyingViewModel),
                    typeof(StopCopyingViewModel));
            }
            // Reached when none of the eight names in bucket 59 matched.
            return EmptyArray;
        }
    }
}
