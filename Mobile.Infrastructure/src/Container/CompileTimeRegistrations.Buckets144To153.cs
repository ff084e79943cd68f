/*
 * Looks up a requested service type and returns the registrations that can build it, with the
 * lookup split across ten numbered methods that each hold a few entries. Each method compares the
 * requested type's FullName with fixed strings in turn. On the first match it passes
 * CreateRegistrations four things: an implementation type, an InstanceKind, an Owned value and a
 * list of types that includes the matched one. When nothing matches it returns EmptyArray. The
 * methods keep no state of their own, so they can be called in any order, and a name is only found
 * by the one method whose list holds it, since no name appears in two of them.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Connection.Connection.Factories;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Repositories;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Chart.Settings;
using Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Infrastructure.Copy.Followers.Filter;
using Mobile.Infrastructure.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Repositories;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.ChartSource.Ticks;
using Mobile.Infrastructure.Server.GuiSettings.Infrastructure;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.Repositories.Deals;
using Mobile.Infrastructure.Server.Repositories.Orders;
using Mobile.Infrastructure.Server.Repositories.Positions.Calculations;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.Translation;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.AlgoModel.SymbolsApi.Big;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Text;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Symbols.Info.Providers.Factories;
using Mobile.ViewModels.Orders.Create.Pending.Strategies;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PickerPage;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Six names are tested here: three Transient entries with Owned.Internally, then three
		/// Disposable entries with Owned.ExternallyDisposableByChildScope. The order of the tests
		/// does not change the result, because the names are all different and each match returns
		/// at once.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations144(System.Type serviceType)
		{
			// The match is on the text of the full name, namespace included, not on type identity.
			// If IImageRepository were moved to another namespace, the typeof below would still
			// compile, but this test would stop matching and the lookup would fall through to
			// EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Repositories.IImageRepository")
			{
				// For example, typeof(IImageRepository).FullName equals the string tested above,
				// so a request for it returns ImageRepository's registrations. In every entry in
				// this file, the list of types passed last includes the type whose name was
				// matched.
				return CreateRegistrations(typeof(ImageRepository), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IImageRepository) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Copy.Followers.Filter.IFollowersFilter")
			{
				return CreateRegistrations(typeof(FollowersFilter), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IFollowersFilter) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IMainPanelTitleCollectionViewModelFactory")
			{
				return CreateRegistrations(typeof(MainPanelTitleCollectionViewModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IMainPanelTitleCollectionViewModelFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel")
			{
				// The concrete class is both the key and one of two listed types, next to
				// INewsTimelineViewModel. Only the class name is tested here, so a request for
				// INewsTimelineViewModel is not matched by this method.
				return CreateRegistrations(typeof(NewsTimelineViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(INewsTimelineViewModel), typeof(NewsTimelineViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModel")
			{
				return CreateRegistrations(typeof(MarketDepthItemsCollectionViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IMarketDepthItemsCollectionViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.ISymbolHistoryTabViewModel")
			{
				// This entry lists the same two kinds of type as the news timeline entry, but the
				// key is reversed: the interface name is tested, so a request for the concrete
				// SymbolHistoryTabViewModel is not matched here.
				return CreateRegistrations(typeof(SymbolHistoryTabViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(ISymbolHistoryTabViewModel), typeof(SymbolHistoryTabViewModel) });
			}
			// This line is reached when FullName matches none of the strings. It is also reached
			// when FullName is null, as it is for a generic type parameter, because comparing null
			// with a string literal using == gives false rather than throwing.
			return EmptyArray;
		}
		
		/// <summary>
		/// Five entries; in one of them the implementation class is named differently from the
		/// interface used as its key.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations145(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Translation.ITraderRankTranslator")
			{
				return CreateRegistrations(typeof(TraderRankTranslator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ITraderRankTranslator) });
			}
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.ISelectedAccountCopyingEnabledValueSource")
			{
				// In this file, every Disposable entry is paired with
				// Owned.ExternallyDisposableByChildScope. The Transient entries and the one
				// Singleton entry are paired with Owned.Internally.
				return CreateRegistrations(typeof(SelectedAccountCopyingEnabledValueSource), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(ISelectedAccountCopyingEnabledValueSource) });
			}
			if (serviceType.FullName == "Mobile.Domain.Drawings.Magnet.IChartDefaultMagnetTypeProvider")
			{
				// ChartSettingsPersistenceService is listed under both
				// IChartSettingsPersistenceService and IChartDefaultMagnetTypeProvider, yet only
				// the magnet-provider name is tested. A request for
				// IChartSettingsPersistenceService therefore returns EmptyArray from this method.
				// For example, passing typeof(IChartDefaultMagnetTypeProvider) matches this test
				// and yields the persistence service's registrations with both types listed.
				return CreateRegistrations(typeof(ChartSettingsPersistenceService), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IChartSettingsPersistenceService), typeof(IChartDefaultMagnetTypeProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdAccountRegistrationObserver")
			{
				return CreateRegistrations(typeof(CIdAccountRegistrationObserver), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ICIdAccountRegistrationObserver) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ITextRenderingModelFactory")
			{
				return CreateRegistrations(typeof(TextRenderingModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ITextRenderingModelFactory) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Three entries follow the usual pattern, and then one last branch is built differently.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations146(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationAggregationTimeProvider")
			{
				return CreateRegistrations(typeof(PositionRecalculationAggregationTimeProvider), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IPositionRecalculationAggregationTimeProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IMultiAppNavigationService")
			{
				return CreateRegistrations(typeof(MultiAppNavigationService), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IMultiAppNavigationService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAutochartistTimeFrameViewModel")
			{
				// This is the only Disposable entry in this method; the two before it are
				// Transient with Owned.Internally.
				return CreateRegistrations(typeof(AutochartistTimeFrameViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IAutochartistTimeFrameViewModel) });
			}
      else if ((serviceType.FullName == "Mobile.ViewModels.CId.Elronex.ElronexLoginViewModel"))
      {
        // This branch registers ElronexLoginViewModel as InstanceKind.ScopedShared_NoUpdate with
        // Owned.Yes, the only use of either value in this file. It passes its single type directly
        // instead of inside a new System.Type array. The class is named with global:: and its full
        // namespace because no using directive in this file imports Mobile.ViewModels.CId.Elronex.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Elronex.ElronexLoginViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.CId.Elronex.ElronexLoginViewModel));
      }
			return EmptyArray;
		}
		
		/// <summary>
		/// All four entries here are Transient with Owned.Internally, and each lists exactly one
		/// type, the interface it is keyed on.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations147(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Connection.Connection.Factories.ISslConnectionFactory")
			{
				// The string follows the interface name, ISslConnectionFactory, not the
				// implementation SslEncryptedConnectionFactory, because the requested serviceType
				// is the interface.
				return CreateRegistrations(typeof(SslEncryptedConnectionFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ISslConnectionFactory) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Orders.IOrderSpecificationService")
			{
				return CreateRegistrations(typeof(OrderSpecificationService), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IOrderSpecificationService) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Deals.IClosingLightDealSplitRangeRequester")
			{
				return CreateRegistrations(typeof(ClosingLightDealSplitRangeRequester), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IClosingLightDealSplitRangeRequester) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.ICrosshairPanelViewModelFactory")
			{
				return CreateRegistrations(typeof(CrosshairPanelViewModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ICrosshairPanelViewModelFactory) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Four entries; the tutorial state, quick trade settings and drawings switcher are
		/// Disposable, and the indicator title factory is Transient.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations148(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPlacingOrderTutorialState")
			{
				// The key and the single listed type are the same interface, so the concrete
				// PlacingOrderTutorialState is reached only through IPlacingOrderTutorialState.
				return CreateRegistrations(typeof(PlacingOrderTutorialState), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IPlacingOrderTutorialState) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeSettingsService")
			{
				return CreateRegistrations(typeof(QuickTradeSettingsService), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IQuickTradeSettingsService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IIndicatorTitleViewModelFactory")
			{
				return CreateRegistrations(typeof(IndicatorTitleViewModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IIndicatorTitleViewModelFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher.IChartDrawingsSetUpSwitcherViewModel")
			{
				return CreateRegistrations(typeof(ChartDrawingsSetUpSwitcherViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IChartDrawingsSetUpSwitcherViewModel) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Seven entries; only the leverage provider and the trade statistic card view model are
		/// Disposable, and the other five are Transient with Owned.Internally.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations149(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.Infrastructure.IGuiSettingsValidator")
			{
				return CreateRegistrations(typeof(GuiSettingsValidator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IGuiSettingsValidator) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.ICreateDefaultLinkedAccountParamsProvider")
			{
				return CreateRegistrations(typeof(CreateDefaultLinkedAccountParamsProvider), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ICreateDefaultLinkedAccountParamsProvider) });
			}
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds.IAvailableToRemoveValueSourceFactory")
			{
				return CreateRegistrations(typeof(AvailableToRemoveValueSourceFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IAvailableToRemoveValueSourceFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountDefaultLeverageProvider")
			{
				// The namespace in this string must match the one used by the
				// CreateLiveAccountDefaultLeverageProvider interface exactly, or a request for it
				// falls through to EmptyArray.
				return CreateRegistrations(typeof(CreateLiveAccountDefaultLeverageProvider), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(ICreateLiveAccountDefaultLeverageProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionButton.ICreateOrderClickedFromActionButtonEventSource")
			{
				return CreateRegistrations(typeof(CreateOrderClickedFromActionButtonEventSource), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ICreateOrderClickedFromActionButtonEventSource) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.IStringLimitValidator")
			{
				// StringLimitValidator is Transient, unlike SymbolMarketRangeViewModelValidator in
				// the next method, which is Disposable. The kind is set per entry, not by any
				// naming rule.
				return CreateRegistrations(typeof(StringLimitValidator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IStringLimitValidator) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard.IFollowerTradeStatisticCardViewModel")
			{
				return CreateRegistrations(typeof(FollowerTradeStatisticCardViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IFollowerTradeStatisticCardViewModel) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Only two names are recognised here; any other requested type returns EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations150(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.PickerPage.IPickerNavigationCommandFactory")
			{
				return CreateRegistrations(typeof(PickerNavigationCommandFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IPickerNavigationCommandFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.MarketRange.ISymbolMarketRangeViewModelValidator")
			{
				// The Disposable kind again comes with ExternallyDisposableByChildScope, matching
				// every other Disposable entry in this file.
				return CreateRegistrations(typeof(SymbolMarketRangeViewModelValidator), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(ISymbolMarketRangeViewModelValidator) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Seven entries; two of them, TickT1ChartSource and FilterEventsViewModel, are keyed on a
		/// concrete class rather than an interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations151(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IAssetTranslator")
			{
				return CreateRegistrations(typeof(AssetTranslator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IAssetTranslator) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileValidityInformationTranslator")
			{
				return CreateRegistrations(typeof(KycProfileValidityInformationTranslator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IKycProfileValidityInformationTranslator) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.Ticks.TickT1ChartSource")
			{
				// The class is both the key and its only listed type, with no interface. This
				// entry is therefore found only when TickT1ChartSource itself is requested, and a
				// change to that class's namespace has to be copied into this string.
				return CreateRegistrations(typeof(TickT1ChartSource), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(TickT1ChartSource) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Localization.IMobileLocalizationService")
			{
				return CreateRegistrations(typeof(MobileLocalizationService), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IMobileLocalizationService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerCenterTabsProvider")
			{
				// The partner center tabs provider is Disposable, while the translators and the
				// localization service in this method are Transient.
				return CreateRegistrations(typeof(PartnerCenterTabsProvider), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IPartnerCenterTabsProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications.IEquityStopLossNotificationsFactory")
			{
				return CreateRegistrations(typeof(EquityStopLossNotificationsFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IEquityStopLossNotificationsFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.FilterEventsViewModel")
			{
				// Like TickT1ChartSource, this entry is keyed and listed only under the concrete
				// FilterEventsViewModel.
				return CreateRegistrations(typeof(FilterEventsViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(FilterEventsViewModel) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Nine entries, the most of any method in this file, including its only Singleton.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations152(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IBigSymbolsController")
			{
				return CreateRegistrations(typeof(BigSymbolsController), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(IBigSymbolsController) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Settings.Alerts.ICurrentTradeAccountNotificationsSettingsViewModel")
			{
				return CreateRegistrations(typeof(CurrentTradeAccountNotificationsSettingsViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(ICurrentTradeAccountNotificationsSettingsViewModel) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.IMainMenuVisibilityService")
			{
				// This is the only InstanceKind.Singleton entry in this file, and it keeps
				// Owned.Internally like the Transient entries.
				return CreateRegistrations(typeof(MainMenuVisibilityService), InstanceKind.Singleton, Owned.Internally, new System.Type[] { typeof(IMainMenuVisibilityService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Advertising.IUtmParametersStorage")
			{
				return CreateRegistrations(typeof(UtmParametersStorage), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IUtmParametersStorage) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Orders.Create.Pending.Strategies.INewStopOrderStrategy")
			{
				// NewStopOrderStrategy is Transient and is listed only under
				// INewStopOrderStrategy.
				return CreateRegistrations(typeof(NewStopOrderStrategy), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(INewStopOrderStrategy) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.IPrivacyPolicyService")
			{
				return CreateRegistrations(typeof(PrivacyPolicyService), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IPrivacyPolicyService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionGrossProfitValueSourceFactory")
			{
				return CreateRegistrations(typeof(ProtectionGrossProfitValueSourceFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IProtectionGrossProfitValueSourceFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.IIchimokuCloudsViewModelFactory")
			{
				return CreateRegistrations(typeof(IchimokuCloudsViewModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IIchimokuCloudsViewModelFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderStopLossViewModelFactory")
			{
				// This is the last test in this method; a type that fails it and every test above
				// returns EmptyArray.
				return CreateRegistrations(typeof(CreateOrderStopLossViewModelFactory), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ICreateOrderStopLossViewModelFactory) });
			}
			return EmptyArray;
		}
		
		/// <summary>
		/// Four entries; three are Transient factories or translators keyed on interfaces, and one
		/// is a concrete login view model.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations153(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IAssetClassTranslator")
			{
				return CreateRegistrations(typeof(AssetClassTranslator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IAssetClassTranslator) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IFinancialInstrumentExperienceTranslator")
			{
				return CreateRegistrations(typeof(FinancialInstrumentExperienceTranslator), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(IFinancialInstrumentExperienceTranslator) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Factories.ISymbolInfoProvidersFactoryConfiguration")
			{
				// The configuration class is Transient and is listed only under its interface.
				return CreateRegistrations(typeof(SymbolInfoProvidersFactoryConfiguration), InstanceKind.Transient, Owned.Internally, new System.Type[] { typeof(ISymbolInfoProvidersFactoryConfiguration) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.CId.CIdLoginViewModel")
			{
				// CIdLoginViewModel is keyed and listed as the concrete class and is Disposable.
				// ElronexLoginViewModel, two methods earlier, is also keyed as a concrete class
				// but uses ScopedShared_NoUpdate with Owned.Yes.
				return CreateRegistrations(typeof(CIdLoginViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(CIdLoginViewModel) });
			}
			// This is reached when FullName matches none of the four names or is null.
			return EmptyArray;
		}
	}
}
