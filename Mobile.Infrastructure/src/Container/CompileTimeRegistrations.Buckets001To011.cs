/*
 * Answers, for a requested service type, which component implements it and how it is to be created
 * and owned, spread over eleven static bucket methods of the partial CompileTimeRegistrations
 * class. Each method compares the requested type's FullName with string literals one after
 * another. On the first match it returns what CreateRegistrations builds from four things: the
 * implementation type, an InstanceKind, an Owned value and the service types the component is
 * exposed under. A name that no literal in the bucket matches falls through to EmptyArray. Within
 * a bucket the result depends only on the FullName string, so the buckets can be called in any
 * order.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Domain;
using Mobile.Domain.Account;
using Mobile.Domain.Assets;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Deals;
using Mobile.Domain.Orders;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Time;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Account;
using Mobile.Infrastructure.Blotter.Filter;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Repositories.Copy;
using Mobile.Infrastructure.Repositories.Copy.Followers;
using Mobile.Infrastructure.Server;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Server.EconomicCalendar;
using Mobile.Infrastructure.Server.Repositories.Copy.Positions;
using Mobile.Infrastructure.Server.Statistic;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Translators;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.WebView;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.TradeApp.Charts;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.ProfileManagement;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount;
using Mobile.ViewModels.Orders.Create.Persistence;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.Compressors;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations: ICompileTimeRegistrations
	{
		/// <summary>
		/// Matching uses C# string ==, which is ordinal and case-sensitive, so a literal must equal
		/// namespace plus type name exactly. Nested types carry a plus sign in FullName and closed
		/// generic types carry their argument list, and no literal here has either. The compiler
		/// checks the typeof arguments but not the literals. If a type is renamed or moved without
		/// editing its string, the lookup silently returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations1(System.Type serviceType)
		{
			// In this file every Factory entry pairs with Owned.No and every FactoryImplicit entry
			// pairs with Owned.Yes. A new entry that breaks this pairing stands out against the
			// rest.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasureService")
				return CreateRegistrations(typeof(SymbolOverviewMeasureService), InstanceKind.Factory, Owned.No, typeof(ISymbolOverviewMeasureService));
			// The view model is exposed only under its interface, so a request for the concrete
			// StrategyProviderTradeStatisticCardViewModel by name gets EmptyArray from this
			// bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderTradeStatisticCardViewModel")
				return CreateRegistrations(typeof(StrategyProviderTradeStatisticCardViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IStrategyProviderTradeStatisticCardViewModel));
			return EmptyArray;
		}
		/// <summary>
		/// Every literal within a bucket is distinct, so the order of the if statements never
		/// changes which entry wins. It only changes how many string compares a lookup costs: at
		/// most six here before EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations2(System.Type serviceType)
		{
			// The translator types are written with their full namespace because
			// Mobile.Infrastructure.Server.Connection.CId.Translators has no using directive. The
			// simple names would not resolve.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistOrderBinaryToDomainTranslator")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.WatchlistOrderBinaryToDomainTranslator), InstanceKind.Factory, Owned.No, typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistOrderBinaryToDomainTranslator));
			if (serviceType.FullName == "Mobile.Domain.Tutorial.IFilterWatchlistForTutorialService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.FilterWatchlistForTutorialService), InstanceKind.Factory, Owned.No, typeof(Mobile.Domain.Tutorial.IFilterWatchlistForTutorialService));
			if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.ICopyStatisticTranslator")
				return CreateRegistrations(typeof(CopyStatisticTranslator), InstanceKind.Factory, Owned.No, typeof(ICopyStatisticTranslator));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ITargetProtectionsViewModelFactory")
				return CreateRegistrations(typeof(TargetProtectionsViewModelFactory), InstanceKind.Factory, Owned.No, typeof(ITargetProtectionsViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartGridOptionViewModel")
				return CreateRegistrations(typeof(ChartGridOptionViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IChartGridOptionViewModel));
			// The Blotter.Items.Copy namespace is not imported, so both types are named with
			// global::. That makes the lookup start from the root namespace, so no nearer
			// namespace called Mobile can capture the name.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyReceivedCommissionsBlotterItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyReceivedCommissionsBlotterItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyReceivedCommissionsBlotterItemViewModel));
			return EmptyArray;
		}
		/// <summary>
		/// A null FullName, which Type gives for generic parameters, compares unequal to every
		/// literal below. Such a request ends at EmptyArray after all seven compares.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations3(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Time.ITimeSynchronizeStrategy")
				return CreateRegistrations(typeof(TimeSynchronizeStrategy), InstanceKind.FactoryImplicit, Owned.Yes, typeof(ITimeSynchronizeStrategy));
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerRepository")
				return CreateRegistrations(typeof(FollowerRepository), InstanceKind.Factory, Owned.No, typeof(IFollowerRepository));
			if (serviceType.FullName == "Mobile.ViewModels.Settings.QuickTrade.IQuickTradeTakeProfitViewModel")
				return CreateRegistrations(typeof(QuickTradeTakeProfitViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IQuickTradeTakeProfitViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort.IBbspTargetFormattedProfitValueSourceFactory")
				return CreateRegistrations(typeof(BbspTargetFormattedProfitValueSourceFactory), InstanceKind.Factory, Owned.No, typeof(IBbspTargetFormattedProfitValueSourceFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorTabbedViewModel")
				return CreateRegistrations(typeof(PeriodSelectorTabbedViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IPeriodSelectorTabbedViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails.IPriceTimeLevelsSheetViewModel")
				return CreateRegistrations(typeof(PriceTimeLevelsSheetViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IPriceTimeLevelsSheetViewModel));
			if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IUploadedCompressedImageRepository")
				return CreateRegistrations(typeof(UploadedCompressedImageRepository), InstanceKind.Factory, Owned.No, typeof(IUploadedCompressedImageRepository));
			return EmptyArray;
		}
		/// <summary>
		/// Five entries, one of which exposes its component under more than one service type.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations4(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerCurrencyDigitsValueSource")
				return CreateRegistrations(typeof(FollowerCurrencyDigitsValueSource), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IFollowerCurrencyDigitsValueSource));
			if (serviceType.FullName == "Mobile.Infrastructure.Translators.IFollowerMultiTranslator")
				return CreateRegistrations(typeof(FollowerMultiTranslator), InstanceKind.Factory, Owned.No, typeof(IFollowerMultiTranslator));
			// The component is exposed under both INewOrdersPersistenceService and
			// INewOrdersVolumePersistenceService, but only the second is the tested name. A
			// request for INewOrdersPersistenceService by name does not match in this bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService")
				return CreateRegistrations(typeof(NewOrdersVolumePersistenceService), InstanceKind.Factory, Owned.No, typeof(INewOrdersPersistenceService), typeof(INewOrdersVolumePersistenceService));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ITargetProtectionPopupService")
				return CreateRegistrations(typeof(TargetProtectionPopupService), InstanceKind.Factory, Owned.No, typeof(ITargetProtectionPopupService));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSource")
				return CreateRegistrations(typeof(PlaceOrderButtonDescriptionForPendingOrderValueSource), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IPlaceOrderButtonDescriptionForPendingOrderValueSource));
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations5(System.Type serviceType)
		{
			// SpotQuoteSubscriptionManager is the only InstanceKind.Singleton entry in these
			// eleven buckets. Like the Factory entries, it uses Owned.No.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.ISpotQuoteSubscriptionManager")
				return CreateRegistrations(typeof(SpotQuoteSubscriptionManager), InstanceKind.Singleton, Owned.No, typeof(ISpotQuoteSubscriptionManager));
			if (serviceType.FullName == "Mobile.Domain.Assets.IMinCommissionAssetProviderFactory")
				return CreateRegistrations(typeof(MinCommissionAssetProviderFactory), InstanceKind.Factory, Owned.No, typeof(IMinCommissionAssetProviderFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort.IBbspLongShortTargetSheetHeaderViewModel")
				return CreateRegistrations(typeof(BbspLongShortTargetSheetHeaderViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IBbspLongShortTargetSheetHeaderViewModel));
			// IChartAlertMessageProvider follows IChartAlertMessageService in the exposed service
			// types, yet only IChartAlertMessageService is compared. Asking for the provider
			// interface by name falls through here.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertMessageService")
				return CreateRegistrations(typeof(ChartAlertMessageService), InstanceKind.Factory, Owned.No, typeof(IChartAlertMessageService), typeof(IChartAlertMessageProvider));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ISymbolDailyChangeHighLowDescriptionContextValueSource")
				return CreateRegistrations(typeof(SymbolDailyChangeHighLowDescriptionContextValueSource), InstanceKind.FactoryImplicit, Owned.Yes, typeof(ISymbolDailyChangeHighLowDescriptionContextValueSource));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IRoiChartViewModelFactory")
				return CreateRegistrations(typeof(RoiChartViewModelFactory), InstanceKind.Factory, Owned.No, typeof(IRoiChartViewModelFactory));
            // Unlike every other entry, this one pairs InstanceKind.Dependency with
            // Owned.External. It also hands its single service type to CreateRegistrations as an
            // explicit one-element array rather than as a trailing argument. The
            // CreateOrder.Market.Elronex namespace is not imported, so each type here is named
            // with global::.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.IElronexNewDealTicketTabViewModelFactory") { return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.ElronexNewDealTicketTabViewModelFactory), InstanceKind.Dependency, Owned.External, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.IElronexNewDealTicketTabViewModelFactory) }); }
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations6(System.Type serviceType)
		{
			// Seven entries, each with one exposed service type except the status-panel setting
			// service, which has two.
			if (serviceType.FullName == "Mobile.Domain.Copy.Positions.ICopyFollowerPositionLoaderFactory")
				return CreateRegistrations(typeof(CopyFollowerPositionLoaderFactory), InstanceKind.Factory, Owned.No, typeof(ICopyFollowerPositionLoaderFactory));
			// There are two distinct ICIdAuthenticationService interfaces, one in
			// Mobile.Infrastructure.Server.Connection.CId and one in Mobile.ViewModels.CId, and
			// both namespaces are imported. Each is therefore fully qualified here and in the
			// entry below, to avoid an ambiguous simple name. Because the literals differ in
			// namespace, each request reaches only its own implementation.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ICIdAuthenticationService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.CIdAuthenticationService), InstanceKind.Factory, Owned.No, typeof(Mobile.Infrastructure.Server.Connection.CId.ICIdAuthenticationService));
			// Registered and requested under its concrete class with no interface, so only the
			// class's own full name matches.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.BpaBackgroundUpdateDaemon")
				return CreateRegistrations(typeof(BpaBackgroundUpdateDaemon), InstanceKind.Factory, Owned.No, typeof(BpaBackgroundUpdateDaemon));
			if (serviceType.FullName == "Mobile.ViewModels.Services.Files.Compressors.IMediaFileCompressor")
				return CreateRegistrations(typeof(MediaFileCompressor), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IMediaFileCompressor));
			// The tested name is the reporter interface, even though
			// IBalanceLineShowStatusPanelSettingReceiverService comes first among the exposed
			// service types. A request for the receiver interface by name does not match in this
			// bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalanceLineShowStatusPanelSettingReporterService")
				return CreateRegistrations(typeof(BalanceLineShowStatusPanelSettingReporterService), InstanceKind.Factory, Owned.No, typeof(IBalanceLineShowStatusPanelSettingReceiverService), typeof(IBalanceLineShowStatusPanelSettingReporterService));
			if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdAuthenticationService")
				return CreateRegistrations(typeof(Mobile.ViewModels.CId.CIdAuthenticationService), InstanceKind.Factory, Owned.No, typeof(Mobile.ViewModels.CId.ICIdAuthenticationService));
			// The implementation is written as ViewModels.Chart... without the Mobile prefix. C#
			// resolves it by searching outward from Mobile.Infrastructure.Container and reaches
			// Mobile.ViewModels, as long as no nearer namespace is called ViewModels. The
			// interface on the same line is written in full.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IBeamMessageStrategy")
				return CreateRegistrations(typeof(ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.BeamMessageStrategy), InstanceKind.Factory, Owned.No, typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IBeamMessageStrategy));
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations7(System.Type serviceType)
		{
			// Five entries. The fourth and fifth are matched by interface and class name,
			// respectively.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Statistic.ISymbolDayStatisticTranslator")
				return CreateRegistrations(typeof(SymbolDayStatisticTranslator), InstanceKind.Factory, Owned.No, typeof(ISymbolDayStatisticTranslator));
			// The ChartSource.Cache namespace has no using directive, so both the implementation
			// and its interface are named in full.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceCacheProvider")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.Cache.ChartSourceCacheProvider), InstanceKind.Factory, Owned.No, typeof(Mobile.Infrastructure.Server.ChartSource.Cache.IChartSourceCacheProvider));
			if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.IBlotterFilterRepository")
				return CreateRegistrations(typeof(BlotterFilterRepository), InstanceKind.Factory, Owned.No, typeof(IBlotterFilterRepository));
			if (serviceType.FullName == "Mobile.ViewModels.CId.ProfileManagement.IProfilePhoneUpdateDaemon")
				return CreateRegistrations(typeof(ProfilePhoneUpdateDaemon), InstanceKind.Factory, Owned.No, typeof(IProfilePhoneUpdateDaemon));
            // The test is against the view model class, not its interface, while both are passed
            // as service types. A request for IElronexResetPasswordViewModel by name does not
            // match here.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Elronex.ElronexResetPasswordViewModel")
            {
                // This is the only InstanceKind.Instance entry in these buckets. It is owned like
                // the FactoryImplicit entries, while each Factory entry here uses Owned.No.
                return CreateRegistrations(
                    typeof(global::Mobile.ViewModels.CId.Elronex.ElronexResetPasswordViewModel), 
                    Core.Container.Attributes.InstanceKind.Instance,
                    Owned.Yes,
                    typeof(global::Mobile.ViewModels.CId.Elronex.IElronexResetPasswordViewModel),
                    typeof(global::Mobile.ViewModels.CId.Elronex.ElronexResetPasswordViewModel));
            }
			return EmptyArray;
		}
		/// <summary>
		/// Three entries. The last exposes both an interface and a class.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations8(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Trading.Positions.IMarginCalculationStrategyProvider")
				return CreateRegistrations(typeof(MarginCalculationStrategyProvider), InstanceKind.Factory, Owned.No, typeof(IMarginCalculationStrategyProvider));
			if (serviceType.FullName == "Mobile.Domain.Repositories.Account.ITraderAccountFromCacheRemover")
				return CreateRegistrations(typeof(TraderAccountFromCacheRemover), InstanceKind.Factory, Owned.No, typeof(ITraderAccountFromCacheRemover));
			// SymbolPriceAlertsTabViewModel is exposed under both its interface and its own class,
			// but only the interface name is compared. Resolving the class by name gets EmptyArray
			// from this bucket.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ISymbolPriceAlertsTabViewModel")
				return CreateRegistrations(typeof(SymbolPriceAlertsTabViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(ISymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabViewModel));
			return EmptyArray;
		}
		/// <summary>
		/// Five entries, split between Factory services with Owned.No and one FactoryImplicit
		/// toolbar view model with Owned.Yes.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations9(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.EconomicCalendar.IEconomicCalendarMemoryCacheFactory")
				return CreateRegistrations(typeof(EconomicCalendarMemoryCacheFactory), InstanceKind.Factory, Owned.No, typeof(IEconomicCalendarMemoryCacheFactory));
			if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ICIdOAuthErrorChecker")
				return CreateRegistrations(typeof(CIdOAuthErrorChecker), InstanceKind.Factory, Owned.No, typeof(ICIdOAuthErrorChecker));
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.ITopViewModelService")
				return CreateRegistrations(typeof(TopViewModelService), InstanceKind.Factory, Owned.No, typeof(ITopViewModelService));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.IMainPanelEnterFullScreenToolbarItemViewModel")
				return CreateRegistrations(typeof(MainPanelEnterFullScreenToolbarItemViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IMainPanelEnterFullScreenToolbarItemViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IAddChartActionButtonCommandFactory")
				return CreateRegistrations(typeof(AddChartActionButtonCommandFactory), InstanceKind.Factory, Owned.No, typeof(IAddChartActionButtonCommandFactory));
			return EmptyArray;
		}
		/// <summary>
		/// With nine entries this is the largest bucket here. A name that matches none of them
		/// costs nine ordinal string compares before EmptyArray is returned.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations10(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Deals.IPositionImpactLocalizationService")
				return CreateRegistrations(typeof(PositionImpactLocalizationService), InstanceKind.Factory, Owned.No, typeof(IPositionImpactLocalizationService));
			if (serviceType.FullName == "Mobile.Infrastructure.WebView.IWebViewMessageDispatcher")
				return CreateRegistrations(typeof(WebViewMessageDispatcher), InstanceKind.Factory, Owned.No, typeof(IWebViewMessageDispatcher));
			// A domain-layer tutorial state interface resolves to an implementation from
			// Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates, created as
			// FactoryImplicit and owned.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IClosingPositionTutorialState")
				return CreateRegistrations(typeof(ClosingPositionTutorialState), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IClosingPositionTutorialState));
			if (serviceType.FullName == "Mobile.Domain.CId.IForgotCIdPasswordService")
				return CreateRegistrations(typeof(ForgotCIdPasswordService), InstanceKind.Factory, Owned.No, typeof(IForgotCIdPasswordService));
			// This entry and the following four are all FactoryImplicit view models or providers,
			// each exposed under its interface alone.
			if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount.IFluidOnBoardingActivateAccountViewModel")
				return CreateRegistrations(typeof(FluidOnBoardingActivateAccountViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IFluidOnBoardingActivateAccountViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.ICopyAppTabsProvider")
				return CreateRegistrations(typeof(CopyAppTabsProvider), InstanceKind.FactoryImplicit, Owned.Yes, typeof(ICopyAppTabsProvider));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersSearchToolbarItemViewModel")
				return CreateRegistrations(typeof(StrategyProvidersSearchToolbarItemViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IStrategyProvidersSearchToolbarItemViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderFollowersCardViewModel")
				return CreateRegistrations(typeof(StrategyProviderFollowersCardViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IStrategyProviderFollowersCardViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.IBrokerNewsCreateOrderItemViewModel")
				return CreateRegistrations(typeof(BrokerNewsCreateOrderItemViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IBrokerNewsCreateOrderItemViewModel));
			return EmptyArray;
		}
		/// <summary>
		/// Four entries, each exposed under a single interface, ending with the only
		/// FactoryImplicit entry of the bucket.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations11(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Services.IGarbageCollectionService")
				return CreateRegistrations(typeof(GarbageCollectionService), InstanceKind.Factory, Owned.No, typeof(IGarbageCollectionService));
			if (serviceType.FullName == "Mobile.ViewModels.TestTools.TroubleshootingClickCommand.ITroubleshootingSenderService")
				return CreateRegistrations(typeof(TroubleshootingSenderService), InstanceKind.Factory, Owned.No, typeof(ITroubleshootingSenderService));
			if (serviceType.FullName == "Mobile.ViewModels.Services.Dialogs.IAskUserForReloginService")
				return CreateRegistrations(typeof(AskUserForReloginService), InstanceKind.Factory, Owned.No, typeof(IAskUserForReloginService));
			// The main-thread Trading Central target view model is exposed only under its
			// interface, like the other FactoryImplicit entries that list one service type.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.IMainThreadTradingCentralTargetViewModel")
				return CreateRegistrations(typeof(MainThreadTradingCentralTargetViewModel), InstanceKind.FactoryImplicit, Owned.Yes, typeof(IMainThreadTradingCentralTargetViewModel));
			// Returned for any FullName other than the four literals above, including null.
			return EmptyArray;
		}
	}
}
