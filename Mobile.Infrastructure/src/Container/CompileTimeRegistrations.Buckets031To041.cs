/*
 * Maps a requested service type to its component registrations for the buckets numbered 31 to 41,
 * with one private static method per bucket. Each method compares the requested type's FullName
 * with a fixed set of namespace-qualified strings, one after another, and on the first match
 * returns what CreateRegistrations builds from four pieces: the implementation class, an
 * InstanceKind lifetime, an Owned flag and the service types that class is registered under. When
 * no string matches, the method returns EmptyArray, so a type the bucket does not hold gives an
 * empty result instead of an exception. The methods share no state, and each result depends only
 * on the argument.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.Invite.Settings;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.TradeApp.Charts;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Accounts.ValueSources;
using Mobile.ViewModels.Validation;
using Mobile.Domain.Account;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.ServerVersion;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trade.History;
using Mobile.Domain.User;
using Mobile.Domain.Async;
using Mobile.Domain.CId;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.Domain.Trading.Deals;
using Mobile.Infrastructure.Analytic.Monitors.Time;
using Mobile.Infrastructure.Blotter.Bootstrapper;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Chart.Settings;
using Mobile.Infrastructure.CId.Chat;
using Mobile.Infrastructure.Connection.Authentication;
using Mobile.Infrastructure.Copy.Followers.Equity;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Server.Connections.Server;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.Repositories;
using Mobile.Infrastructure.Server.Repositories.Deals;
using Mobile.Infrastructure.Server.Repositories.Positions;
using Mobile.Infrastructure.Server.ServerVersion;
using Mobile.Infrastructure.Services.Time;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Trading;
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Bucket 31 checks seven keys in sequence with ordinal, case-sensitive string equality on
        /// serviceType.FullName. A null serviceType throws NullReferenceException at the first
        /// comparison. A generic type parameter has a null FullName, so it matches nothing and
        /// falls through to EmptyArray. A constructed generic type's FullName carries bracketed,
        /// assembly-qualified arguments, so it cannot equal any of these plain strings either. Each
        /// key appears once here, so the order of the checks does not change which registration is
        /// returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations31(Type serviceType)
        {
            // Matching on FullName instead of comparing Type objects means that a type with the
            // same namespace and name from a different assembly would also hit this entry, because
            // FullName does not include the assembly.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierVolumeFormattingService")
            {
                // The arguments are, in order: the class to build, its lifetime kind, its
                // ownership flag, and the service types it is listed under. Here the only served
                // type is the requested interface, the usual shape in this file.
                return CreateRegistrations(typeof(SymbolDynamicLeverageTierVolumeFormattingService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(ISymbolDynamicLeverageTierVolumeFormattingService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories.IKycProfileValueAdapterFactory")
            {
                return CreateRegistrations(typeof(KycProfileValueAdapterFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IKycProfileValueAdapterFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IProfitFormattedWithPrefixValueSourceFactory")
            {
                return CreateRegistrations(typeof(ProfitFormattedWithPrefixValueSourceFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IProfitFormattedWithPrefixValueSourceFactory) });
            }

            // A Singleton entry: in this file every Singleton is paired with NotOwned (or
            // Owned.No), while the Transient entries are paired with Owned or Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.ISpotPricesTitleViewModel")
            {
                // The served list names only the interface, so a request to this method for
                // SpotPricesTitleViewModel itself finds no key and returns EmptyArray.
                return CreateRegistrations(typeof(SpotPricesTitleViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(ISpotPricesTitleViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsHalfViewModelFactory")
            {
                return CreateRegistrations(typeof(IchimokuCloudsHalfViewModelFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IIchimokuCloudsHalfViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseCreateRenderingModelService")
            {
                return CreateRegistrations(typeof(EllipseCreateRenderingModelService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IEllipseCreateRenderingModelService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Details.NewsDetailsViewModel")
            {
                // The key is the concrete class name, not INewsDetailsViewModel, though both are
                // listed as served. Asking this method for the interface returns EmptyArray; only
                // a request for NewsDetailsViewModel itself reaches this entry.
                // Transient as its Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(NewsDetailsViewModel), InstanceKind.Transient, Owned.Yes, new Type[] { typeof(INewsDetailsViewModel), typeof(NewsDetailsViewModel) });
            }

            // Reached only when none of the seven names above equals serviceType.FullName. For
            // example, a request for INewsDetailsViewModel ends here.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 32 holds three keys. Each is a Transient, Owned registration served under its own
        /// interface only. The keys come from both the Infrastructure and ViewModels namespaces, so
        /// a bucket's contents cannot be inferred from a namespace.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations32(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.IProtoMarginChangedEventSource")
            {
                return CreateRegistrations(typeof(ProtoMarginChangedEventSource), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IProtoMarginChangedEventSource) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycExplanationTextRepository")
            {
                return CreateRegistrations(typeof(KycExplanationTextRepository), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IKycExplanationTextRepository) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModelValidator")
            {
                return CreateRegistrations(typeof(DepositDemoViewModelValidator), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IDepositDemoViewModelValidator) });
            }

            // Fallback for any of the three names above failing to match, including a null
            // FullName.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 33 mixes the two keying styles used in this file. Most entries are keyed by the
        /// interface. NavigationHeaderViewModel is keyed by its concrete class name, so for that
        /// entry only a request for the class reaches it.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations33(Type serviceType)
        {
            // No using directive imports Mobile.ViewModels.Services.Application, so both the
            // service interface and its implementation are written with fully qualified names in
            // the registration below.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Application.IOpenedFromFullScreenChartScreensService")
            {
                // The implementation registered here is
                // DummyOpenedFromFullScreenChartScreensService, a different class name from the
                // interface. Any request for this interface gets that class, as a Singleton
                // flagged Owned.No.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Application.DummyOpenedFromFullScreenChartScreensService), InstanceKind.Singleton, Owned.No, new Type[] { typeof(Mobile.ViewModels.Services.Application.IOpenedFromFullScreenChartScreensService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Details.IBbspTargetDetailsScreenViewModelFactory")
            {
                return CreateRegistrations(typeof(BbspTargetDetailsScreenViewModelFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IBbspTargetDetailsScreenViewModelFactory) });
            }

            // Keyed by the interface, but the served list also names TransactionsTabViewModel. The
            // class name is not a key in this method, so asking this method for the concrete type
            // returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel")
            {
                return CreateRegistrations(typeof(TransactionsTabViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(ITransactionsTabViewModel), typeof(TransactionsTabViewModel) });
            }

            // The reverse of the entry above: the key is the concrete NavigationHeaderViewModel
            // while INavigationHeaderViewModel is only in the served list. Here a request for the
            // interface gets EmptyArray from this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.NavigationHeaderViewModel")
            {
                return CreateRegistrations(typeof(NavigationHeaderViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(INavigationHeaderViewModel), typeof(NavigationHeaderViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.IFollowerDetailsViewModel")
            {
                // This entry follows the same scheme: the interface key, with both the interface
                // and FollowerDetailsViewModel in the served list.
                // Transient as its Export: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(FollowerDetailsViewModel), InstanceKind.Transient, Owned.Yes, new Type[] { typeof(IFollowerDetailsViewModel), typeof(FollowerDetailsViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 34 holds seven keys. The first six use the braced form with a Type array of
        /// served types. The last one uses a single-line form with global:: qualified names and a
        /// different instance kind.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations34(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.ServerVersion.IServerVersionRepository")
            {
                return CreateRegistrations(typeof(ServerVersionRepository), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IServerVersionRepository) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.Server.IProxyListSortStrategyFactory")
            {
                return CreateRegistrations(typeof(ProxyListSortStrategyFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IProxyListSortStrategyFactory) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterAppOnceActivatedValueSource")
            {
                return CreateRegistrations(typeof(BlotterAppOnceActivatedValueSource), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IBlotterAppOnceActivatedValueSource) });
            }

            // The implementation class, MobileFifteenSecondsInAppAnalyticMonitor, has a prefix the
            // interface lacks. The key must still be the interface's FullName, not the class's.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Time.IFifteenSecondsInAppAnalyticMonitor")
            {
                return CreateRegistrations(typeof(MobileFifteenSecondsInAppAnalyticMonitor), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IFifteenSecondsInAppAnalyticMonitor) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorTreeViewModelFactory")
            {
                return CreateRegistrations(typeof(IndicatorTreeViewModelFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IIndicatorTreeViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine.IHorizontalLineInteractionStrategy")
            {
                return CreateRegistrations(typeof(HorizontalLineInteractionStrategy), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IHorizontalLineInteractionStrategy) });
            }

            // The if has no braces, so the return on the next line is its whole body. A statement
            // inserted between the two lines would become the body and leave the return
            // unconditional. This entry uses InstanceKind.FactoryImplicit with Owned.Yes, and it
            // passes the served interface as a lone Type argument instead of a Type array.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionModifiedItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.PositionModifiedItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionModifiedItemViewModel));
            // Reached when the brace-less check above is false, as well as for every other name
            // this bucket does not hold.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 35 is the largest in this file, with nine keys. Seven are Transient and Owned.
        /// The two Singleton entries, the leverage-tier view model and the contact-form validator,
        /// use NotOwned. Every entry serves exactly the interface it is keyed by.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations35(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IMarginCalculationService")
            {
                return CreateRegistrations(typeof(MarginCalculationService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IMarginCalculationService) });
            }

            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IBlotterFilterAutoUpdateDaemon")
            {
                return CreateRegistrations(typeof(BlotterFilterAutoUpdateDaemon), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IBlotterFilterAutoUpdateDaemon) });
            }

            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IScalePrecisionCalculator")
            {
                return CreateRegistrations(typeof(ScalePrecisionCalculator), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IScalePrecisionCalculator) });
            }

            if (serviceType.FullName == "Mobile.Domain.Chat.IAllChatMessageRepository")
            {
                return CreateRegistrations(typeof(AllChatMessageRepository), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IAllChatMessageRepository) });
            }

            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatDownloadAttachmentService")
            {
                return CreateRegistrations(typeof(ChatDownloadAttachmentService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IChatDownloadAttachmentService) });
            }

            // The key sits in the Domain email-alerts namespace, but the implementation chosen is
            // MobileMarginCallNotificationService. A caller asking for
            // IMarginCallNotificationService receives that class.
            if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.IMarginCallNotificationService")
            {
                return CreateRegistrations(typeof(MobileMarginCallNotificationService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IMarginCallNotificationService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolDynamicLeverageTierViewModel")
            {
                return CreateRegistrations(typeof(SymbolDynamicLeverageTierViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(ISymbolDynamicLeverageTierViewModel) });
            }

            // A validator registered as a Singleton with NotOwned, unlike the Transient
            // DepositDemoViewModelValidator in bucket 32. The two validators therefore get
            // different lifetime kinds.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.ContactForm.IContactFormViewModelValidator")
            {
                return CreateRegistrations(typeof(ContactFormViewModelValidator), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(IContactFormViewModelValidator) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IPositionProtectionIsValidValueSourceFactory")
            {
                return CreateRegistrations(typeof(PositionProtectionIsValidValueSourceFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IPositionProtectionIsValidValueSourceFactory) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 36 holds six keys. Four are Transient factories or services. IEntryPriceValidator
        /// is a Singleton keyed by its interface. SettingsTabViewModel is a Singleton keyed by its
        /// concrete class.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations36(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Async.IPromiseFactory")
            {
                return CreateRegistrations(typeof(PromiseFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IPromiseFactory) });
            }

            if (serviceType.FullName == "Mobile.AlgoModel.Metadata.IMainThreadIndicatorInstanceFactory")
            {
                return CreateRegistrations(typeof(MainThreadIndicatorInstanceFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IMainThreadIndicatorInstanceFactory) });
            }

            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerFinancialHistoryRequestService")
            {
                return CreateRegistrations(typeof(FollowerFinancialHistoryRequestService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IFollowerFinancialHistoryRequestService) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Bootstrapper.IBlotterLazyFeatureLoader")
            {
                return CreateRegistrations(typeof(BlotterLazyFeatureLoader), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IBlotterLazyFeatureLoader) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IEntryPriceValidator")
            {
                return CreateRegistrations(typeof(EntryPriceValidator), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(IEntryPriceValidator) });
            }

            // Keyed by the class name SettingsTabViewModel, although ISettingsTabViewModel is also
            // served. A request to this method for ISettingsTabViewModel finds no key and returns
            // EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.Settings.SettingsTabViewModel")
            {
                return CreateRegistrations(typeof(SettingsTabViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(ISettingsTabViewModel), typeof(SettingsTabViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 37 holds three keys. Two are Transient and Owned. IChartsWorkspaceViewModel is
        /// the Singleton, NotOwned one. Each entry serves only its key interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations37(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.History.IHistoryFilterDateRangeService")
            {
                return CreateRegistrations(typeof(HistoryFilterDateRangeService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IHistoryFilterDateRangeService) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Chart.Settings.IFramePeriodJsonConverter")
            {
                return CreateRegistrations(typeof(FramePeriodJsonConverter), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IFramePeriodJsonConverter) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IChartsWorkspaceViewModel")
            {
                return CreateRegistrations(typeof(ChartsWorkspaceViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(IChartsWorkspaceViewModel) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 38 holds four keys, all Transient and Owned, each served under the single
        /// interface it is keyed by.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations38(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IShouldFilterWatchlistForTutorialValueSource")
            {
                return CreateRegistrations(typeof(ShouldFilterWatchlistForTutorialValueSource), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IShouldFilterWatchlistForTutorialValueSource) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Menu.IIndicatorSheetItemViewModelFactory")
            {
                return CreateRegistrations(typeof(IndicatorSheetItemViewModelFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IIndicatorSheetItemViewModelFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Context.IPanelContextFactory")
            {
                return CreateRegistrations(typeof(PanelContextFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IPanelContextFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Accounts.ValueSources.IIsCreatingLiveTradingAccountValueSource")
            {
                return CreateRegistrations(typeof(IsCreatingLiveTradingAccountValueSource), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IIsCreatingLiveTradingAccountValueSource) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 39 holds four keys, all Transient and Owned, each with one served interface. The
        /// blank line before the last check has no effect on matching.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations39(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciTimezones.Levels.ILastEditedFibonacciTimezonesLevels")
            {
                return CreateRegistrations(typeof(LastEditedFibonacciTimezonesLevels), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(ILastEditedFibonacciTimezonesLevels) });
            }

            if (serviceType.FullName == "Mobile.Domain.Account.IAccountCalculatedInfoProvider")
            {
                return CreateRegistrations(typeof(AccountCalculatedInfoProvider), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IAccountCalculatedInfoProvider) });
            }

            if (serviceType.FullName == "Mobile.Domain.Trading.Deals.ILightDealRepository")
            {
                return CreateRegistrations(typeof(LightDealRepository), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(ILightDealRepository) });
            }


            if (serviceType.FullName == "Mobile.Domain.CId.ICIdLoginService")
            {
                return CreateRegistrations(typeof(CIdLoginService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(ICIdLoginService) });
            }

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 40 holds eight keys. The user-time-offset entry is the only one here that serves
        /// two interfaces. Three entries are Singleton with NotOwned and the rest are Transient
        /// with Owned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations40(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.IExpectedPriceDirectionService")
            {
                return CreateRegistrations(typeof(ExpectedPriceDirectionService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IExpectedPriceDirectionService) });
            }

            // The key is the extended interface, while the served list below names both
            // IUserTimeOffsetService and IExtendedUserTimeOffsetService. Only a request for
            // IExtendedUserTimeOffsetService matches in this method; a request for
            // IUserTimeOffsetService returns EmptyArray here.
            if (serviceType.FullName == "Mobile.Domain.User.IExtendedUserTimeOffsetService")
            {
                // UserTimeOffsetService has no Extended prefix, so the implementation name and the
                // key interface differ. Both interfaces in the array are listed against the same
                // Transient, Owned class.
                return CreateRegistrations(typeof(UserTimeOffsetService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IUserTimeOffsetService), typeof(IExtendedUserTimeOffsetService) });
            }

            if (serviceType.FullName == "Mobile.Infrastructure.Chart.IFullChartTranslator")
            {
                return CreateRegistrations(typeof(FullChartTranslator), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IFullChartTranslator) });
            }

            // One of three Singleton, NotOwned entries in this bucket, along with
            // IBalancePageViewModel and IStartCopyingMenuItemViewModel below.
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.ICurrentAccountIsSharedWithMeValueSource")
            {
                return CreateRegistrations(typeof(CurrentAccountIsSharedWithMeValueSource), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(ICurrentAccountIsSharedWithMeValueSource) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalancePageViewModel")
            {
                return CreateRegistrations(typeof(BalancePageViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(IBalancePageViewModel) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorAnalyticService")
            {
                return CreateRegistrations(typeof(IndicatorAnalyticService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IIndicatorAnalyticService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Context.IChartContextFactory")
            {
                return CreateRegistrations(typeof(ChartContextFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IChartContextFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IStartCopyingMenuItemViewModel")
            {
                return CreateRegistrations(typeof(StartCopyingMenuItemViewModel), InstanceKind.Singleton, Owned.NotOwned, new Type[] { typeof(IStartCopyingMenuItemViewModel) });
            }

            // Fallback for bucket 40 when none of the eight names matches.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 41 holds five keys, all Transient and Owned, each served only under its key
        /// interface. Two of them, the deposit-question translator and the email-alert notification
        /// service, come from the Infrastructure and Domain layers; the other three come from
        /// ViewModels.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations41(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IExpectedDepositQuestionTranslator")
            {
                return CreateRegistrations(typeof(ExpectedDepositQuestionTranslator), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IExpectedDepositQuestionTranslator) });
            }

            // As with the margin-call entry in bucket 35, the implementation chosen for this
            // Domain interface is the class carrying the Mobile prefix.
            if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.IEmailAlertNotificationService")
            {
                return CreateRegistrations(typeof(MobileEmailAlertNotificationService), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IEmailAlertNotificationService) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Validation.IValidationAdapterFactory")
            {
                return CreateRegistrations(typeof(ValidationAdapterFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IValidationAdapterFactory) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.IMoneyFormatter")
            {
                return CreateRegistrations(typeof(MoneyFormatter), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IMoneyFormatter) });
            }

            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog.IBrokerIsSuspendedDialogViewModelFactory")
            {
                return CreateRegistrations(typeof(BrokerIsSuspendedDialogViewModelFactory), InstanceKind.Transient, Owned.Owned, new Type[] { typeof(IBrokerIsSuspendedDialogViewModelFactory) });
            }

            // Reached for any type outside bucket 41's five names, including types held by the
            // other buckets in this file.
            return EmptyArray;
        }
    }
}
