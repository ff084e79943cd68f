/*
 * Maps a requested service type to prebuilt component registrations by comparing the type's full
 * name against fixed string literals. The lookup is split across eleven static methods numbered
 * 308 to 318. Each method tests its own names in order and, on the first match, returns what
 * CreateRegistrations builds from four kinds of argument: the implementation type, its
 * InstanceKind, its Owned flag, and the one or two service types it is exposed as. A name not
 * listed in the method being called yields CompileTimeRegistrations.EmptyArray, even if another
 * method in this class lists it. The methods keep no state of their own and share only the
 * CreateRegistrations helper and the EmptyArray field.
 */
using System;
using System.Linq.Expressions;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation.Parameters;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
 public partial class CompileTimeRegistrations : ICompileTimeRegistrations
 {
  /// <summary>
  /// Five names are checked here. serviceType must not be null, because FullName is read at once
  /// and a null argument throws NullReferenceException. The == test on strings is ordinal and
  /// case-sensitive, so a type matches only when its namespace and name equal the literal exactly.
  /// A type whose FullName is null, such as a generic type parameter, fails every test and gets
  /// EmptyArray.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations308(Type serviceType)
  {
   // Only the concrete class name is tested here, although ITakeProfitProtectionFactory is also
   // passed as an exposed service type. A request for that interface does not match in this
   // method. Across the file the argument order is the same: implementation, lifetime, Owned, then
   // exposed types.
   if (serviceType.FullName == "Mobile.Domain.Protection.TakeProfitProtectionFactory")
    return CreateRegistrations(typeof (Mobile.Domain.Protection.TakeProfitProtectionFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Protection.TakeProfitProtectionFactory), typeof (Mobile.Domain.Protection.ITakeProfitProtectionFactory));
   // In this file every Transient entry is paired with Owned.Yes and every Singleton entry with
   // Owned.No. This one follows that pairing for a factory whose implementation sits in the same
   // namespace as its interface.
   if (serviceType.FullName == "Mobile.Infrastructure.Server.Statistic.ITimeLimitedServerCommunicatorFactory")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Statistic.TimeLimitedServerCommunicatorFactory), InstanceKind.Transient, Owned.Yes, typeof (Mobile.Infrastructure.Server.Statistic.ITimeLimitedServerCommunicatorFactory));
   // FollowUsViewModel is exposed as both the concrete class and the interface, but the lookup
   // tests the interface name only. A request for the concrete FollowUsViewModel type therefore
   // falls through this method to EmptyArray.
   if (serviceType.FullName == "Mobile.ViewModels.FollowUs.IFollowUsViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.FollowUs.FollowUsViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.FollowUs.FollowUsViewModel), typeof (Mobile.ViewModels.FollowUs.IFollowUsViewModel));
   // The string and the typeof on the next line name the same interface and must change together.
   // The compiler checks the typeof but never the string, so a mistyped literal only shows up as a
   // lookup that returns EmptyArray.
   if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.IBbspNeutralTargetSheetHeaderViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.BbspNeutralTargetSheetHeaderViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral.IBbspNeutralTargetSheetHeaderViewModel));
   if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.ITextFrameRenderer")
    return CreateRegistrations(typeof (Mobile.Views.Drawings.ShapeRenderers.TextFrameRenderer), InstanceKind.Singleton, Owned.No, typeof (Mobile.Views.Drawings.ShapeRenderers.ITextFrameRenderer));
   // On a miss the class-level EmptyArray field is returned, so every miss from these methods
   // yields the same array instance rather than a new one.
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Five names are checked here. All of them are Singleton except the last, which is Transient
  /// with Owned.Yes.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations309(Type serviceType)
  {
   if (serviceType.FullName == "Mobile.Infrastructure.Trading.INotEnoughBalanceEventSource")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Trading.NotEnoughBalanceEventSource), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Trading.INotEnoughBalanceEventSource));
   // The implementation lives in Mobile.Infrastructure.Main.ConnectionStatus while the service
   // interface is in Mobile.ViewModels.Controls.ActionBar. The string compared is the interface's
   // full name, so the implementation's namespace plays no part in the lookup.
   if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionBar.IConnectionStatusTypeValueSource")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Main.ConnectionStatus.ConnectionStatusTypeValueSource), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Controls.ActionBar.IConnectionStatusTypeValueSource));
   if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesAggregatorFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Instrumentation.ChangesTracking.HasChangesAggregatorFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Instrumentation.ChangesTracking.IHasChangesAggregatorFactory));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolService")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.FindSymbol.FindSymbolService), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolService));
   // Long namespace paths like this one must match character for character. A single dropped
   // segment makes the test fail and the method return EmptyArray for this type.
   if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderOverviewTabViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderOverviewTabViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderOverviewTabViewModel));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Only one name is checked, so any other type costs a single string comparison before EmptyArray
  /// is returned.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations310(Type serviceType)
  {
   if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.IKycTermsDocumentRepository")
    return CreateRegistrations(typeof (Mobile.ViewModels.Kyc.Properties.KycTermsDocumentRepository), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Kyc.Properties.IKycTermsDocumentRepository));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Six names are checked here, mixing Singleton factories and renderers with two Transient
  /// view-model and dispatcher entries.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations311(Type serviceType)
  {
   // The interface is in Mobile.Domain.GuiSettings but the implementation is in
   // Mobile.Infrastructure.Server.Connection.CId.GuiSettings. The match uses the Domain name.
   if (serviceType.FullName == "Mobile.Domain.GuiSettings.ICrossBrokerAccountCreationGuiSettingsLoadingService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Connection.CId.GuiSettings.CrossBrokerAccountCreationGuiSettingsLoadingService), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.GuiSettings.ICrossBrokerAccountCreationGuiSettingsLoadingService));
   if (serviceType.FullName == "Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Settings.GeneralSettingsTabViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Settings.IGeneralSettingsTabViewModel));
   if (serviceType.FullName == "Mobile.ViewModels.Controls.Protection.StopLoss.IGuaranteedStopLossStateValueSourceFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Controls.Protection.StopLoss.GuaranteedStopLossStateValueSourceFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Controls.Protection.StopLoss.IGuaranteedStopLossStateValueSourceFactory));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.IChartCreatePriceAlertSheetViewModelFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.PriceAlerts.ChartCreatePriceAlertSheetViewModelFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Chart.PriceAlerts.IChartCreatePriceAlertSheetViewModelFactory));
   // ChartMessageDispatcher is registered as Transient with Owned.Yes. It is the only
   // non-view-model Transient entry in this method.
   if (serviceType.FullName == "Mobile.ViewModels.Chart.ChartDispatcher.IChartMessageDispatcher")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.ChartDispatcher.ChartMessageDispatcher), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Chart.ChartDispatcher.IChartMessageDispatcher));
   if (serviceType.FullName == "Mobile.Views.Drawings.IArrowLineRenderer")
    return CreateRegistrations(typeof (Mobile.Views.Drawings.ArrowLineRenderer), InstanceKind.Singleton, Owned.No, typeof (Mobile.Views.Drawings.IArrowLineRenderer));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Four names are checked, and each one maps an interface to a Singleton implementation with
  /// Owned.No.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations312(Type serviceType)
  {
   // The interface is in Mobile.Connection.Log and the implementation in
   // Mobile.Connection.Implementation.Log. Only the interface name is matched.
   if (serviceType.FullName == "Mobile.Connection.Log.IProtoObjectLogger")
    return CreateRegistrations(typeof (Mobile.Connection.Implementation.Log.ProtoObjectLogger), InstanceKind.Singleton, Owned.No, typeof (Mobile.Connection.Log.IProtoObjectLogger));
   if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ICryptoExperienceTranslator")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.ProfileManagement.Translation.CryptoExperienceTranslator), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Server.ProfileManagement.Translation.ICryptoExperienceTranslator));
   // IConnectionManager from Mobile.Domain.Connection is mapped to ConnectionManager in
   // Mobile.Infrastructure.Server.Managers as a Singleton.
   if (serviceType.FullName == "Mobile.Domain.Connection.IConnectionManager")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Managers.ConnectionManager), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Connection.IConnectionManager));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolQuickInfo.IDepthQuoteSubscriptionManagerFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.SymbolQuickInfo.DepthQuoteSubscriptionManagerFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Apps.TradeApp.SymbolQuickInfo.IDepthQuoteSubscriptionManagerFactory));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Three names are checked, all Singleton with Owned.No.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations313(Type serviceType)
  {
   // SponsorInfoRepository sits under Server.Repositories.Social.InviteLinks while its interface
   // is under Mobile.Domain.Social. The mapping comes from this line, not from any shared
   // namespace.
   if (serviceType.FullName == "Mobile.Domain.Social.ISponsorInfoRepository")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.SponsorInfoRepository), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Social.ISponsorInfoRepository));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModelsFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.History.Offsets.DealOffsetViewModelsFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModelsFactory));
   if (serviceType.FullName == "Mobile.Views.Drawings.IRectangleRenderer")
    return CreateRegistrations(typeof (Mobile.Views.Drawings.RectangleRenderer), InstanceKind.Singleton, Owned.No, typeof (Mobile.Views.Drawings.IRectangleRenderer));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// This method has the most tests in the file, with ten names. A type not listed here is compared
  /// against all ten strings before EmptyArray is returned, while a request for ITimerFactory stops
  /// after the first.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations314(Type serviceType)
  {
   // TimerFactory is exposed under both ITimerFactory and the concrete class, with the interface
   // listed first. Only the interface name is tested, so a request for the concrete
   // Core.Tools.Implementation.Time.TimerFactory does not match here.
   if (serviceType.FullName == "Core.Tools.Time.ITimerFactory")
    return CreateRegistrations(typeof (Core.Tools.Implementation.Time.TimerFactory), InstanceKind.Singleton, Owned.No, typeof (Core.Tools.Time.ITimerFactory), typeof (Core.Tools.Implementation.Time.TimerFactory));
   if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.ITraderDeferExchangerFactory")
    return CreateRegistrations(typeof (Mobile.Domain.Symbols.Exchangers.TraderDeferExchangerFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Symbols.Exchangers.ITraderDeferExchangerFactory));
   // Note the two similar namespaces. The interface is in Server.CId.GuiSettings, while the
   // implementation is in Server.Connection.CId.GuiSettings. The literal must follow the
   // interface's path.
   if (serviceType.FullName == "Mobile.Infrastructure.Server.CId.GuiSettings.IGuiSettingsLoader")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Connection.CId.GuiSettings.GuiSettingsLoader), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Server.CId.GuiSettings.IGuiSettingsLoader));
   // The implementation class is named with a Provider suffix while the service is named Service.
   // The pairing is fixed by this line alone.
   if (serviceType.FullName == "Mobile.Domain.Connection.Managers.IShowCreateAccountPageIfNoTradingAccountsService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Connection.Managers.ShowCreateAccountPageIfNoTradingAccountsServiceProvider), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Connection.Managers.IShowCreateAccountPageIfNoTradingAccountsService));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Details.IBbspTargetCommonDetailsViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Targets.Common.Details.BbspTargetCommonDetailsViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Chart.Targets.Common.Details.IBbspTargetCommonDetailsViewModel));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IPlotTypeViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Panels.PlotTypeViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Chart.Panels.IPlotTypeViewModel));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodSheetViewModelFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartFramePeriodSheetViewModelFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodSheetViewModelFactory));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolModelFilter")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.SymbolModelFilter), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.ISymbolModelFilter));
   // ModifyPendingOrderViewModel is exposed under both its interface and its concrete class, but
   // the lookup tests only the interface name.
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel), typeof (Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel));
   if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.ITextShapeRenderer")
    return CreateRegistrations(typeof (Mobile.Views.Drawings.ShapeRenderers.TextShapeRenderer), InstanceKind.Singleton, Owned.No, typeof (Mobile.Views.Drawings.ShapeRenderers.ITextShapeRenderer));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Three names are checked. Two are Singleton factories and one is a Transient loop.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations315(Type serviceType)
  {
   // RefreshMarketDepthLoop is the only Transient entry in this method, paired with Owned.Yes like
   // every other Transient in the file.
   if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthLoop")
    return CreateRegistrations(typeof (Mobile.Domain.Symbols.MarketDepth.Cached.RefreshMarketDepthLoop), InstanceKind.Transient, Owned.Yes, typeof (Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthLoop));
   if (serviceType.FullName == "Mobile.ViewModels.PickerPage.IPickerViewModelFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.PickerPage.PickerViewModelFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.PickerPage.IPickerViewModelFactory));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IPitchforkCoordinateParametersFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.PitchforkCoordinateParametersFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IPitchforkCoordinateParametersFactory));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Six names are checked. All are Singleton except the test-tool tab view model.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations316(Type serviceType)
  {
   if (serviceType.FullName == "Mobile.Domain.ValueSources.IDepositAssetNameEagerValueSource")
    return CreateRegistrations(typeof (Mobile.Domain.ValueSources.DepositAssetNameEagerValueSource), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.ValueSources.IDepositAssetNameEagerValueSource));
   if (serviceType.FullName == "Mobile.Domain.Repositories.IBrokerShortTitleRepository")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Repositories.BrokerShortTitleRepository), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Repositories.IBrokerShortTitleRepository));
   if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionTranslator")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Repositories.Bonuses.BonusTransactionTranslator), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionTranslator));
   // PhotoService is in Mobile.Infrastructure.Services.Photo and implements a service declared in
   // Mobile.ViewModels.Services.Files. The match is on the ViewModels interface name.
   if (serviceType.FullName == "Mobile.ViewModels.Services.Files.IPhotoService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Services.Photo.PhotoService), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Services.Files.IPhotoService));
   // This is the longest literal in the file. Every namespace segment in it has to match the
   // typeof on the next line exactly.
   if (serviceType.FullName == "Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.MemoryTrafficReportTestToolUnboundViewModelsTabViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels.IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel));
   if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IDrawingParametersSheetElementCollectionFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.DrawingParametersSheetElementCollectionFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IDrawingParametersSheetElementCollectionFactory));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Five names are checked. All are Singleton except the strategy-providers toolbar menu item view
  /// model.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations317(Type serviceType)
  {
   if (serviceType.FullName == "Mobile.Domain.EmailAlerts.ISendEmailValueSourceFactory")
    return CreateRegistrations(typeof (Mobile.Domain.EmailAlerts.SendEmailValueSourceFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.EmailAlerts.ISendEmailValueSourceFactory));
   // Both the interface and the implementation are in Mobile.Infrastructure.Server.ChartSource.
   // The provider is registered as a Singleton with Owned.No.
   if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.IChartSourceLiveDataProvider")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.ChartSource.ChartSourceLiveDataProvider), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Server.ChartSource.IChartSourceLiveDataProvider));
   if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Orders.ITimeDistanceCalculator")
    return CreateRegistrations(typeof (Mobile.ViewModels.ValueSources.Orders.TimeDistanceCalculator), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.ValueSources.Orders.ITimeDistanceCalculator));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProvidersToolbarMenuItemViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.StrategyProvidersToolbarMenuItemViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels.IStrategyProvidersToolbarMenuItemViewModel));
   // ITextRenderer is matched by its Mobile.Views.Drawings name. The ShapeRenderers namespace
   // holds the separate ITextShapeRenderer and ITextFrameRenderer, which are found in other
   // methods of this class.
   if (serviceType.FullName == "Mobile.Views.Drawings.ITextRenderer")
    return CreateRegistrations(typeof (Mobile.Views.Drawings.TextRenderer), InstanceKind.Singleton, Owned.No, typeof (Mobile.Views.Drawings.ITextRenderer));
   return CompileTimeRegistrations.EmptyArray;
  }

  /// <summary>
  /// Seven names are checked: five Singleton entries and two Transient view models.
  /// </summary>
  private static SingleThreadComponentRegistration[] GetRegistrations318(Type serviceType)
  {
   if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IMarginPerSymbolCalculationStrategyFactory")
    return CreateRegistrations(typeof (Mobile.Domain.Trade.Calculations.MarginPerSymbolCalculationStrategyFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.Domain.Trade.Calculations.IMarginPerSymbolCalculationStrategyFactory));
   // The interface is in Mobile.Connection.Maintenance and the implementation in
   // Mobile.Infrastructure.Server.Connection.Maintenance. Only the interface name is compared.
   if (serviceType.FullName == "Mobile.Connection.Maintenance.IMaintenanceErrorCodeService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Server.Connection.Maintenance.MaintenanceErrorCodeService), InstanceKind.Singleton, Owned.No, typeof (Mobile.Connection.Maintenance.IMaintenanceErrorCodeService));
   if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.IStrategyProviderStatisticLoader")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.StrategyProviderStatisticLoader), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic.IStrategyProviderStatisticLoader));
   if (serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoCrudRequester")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Automate.AlgoCrudRequester), InstanceKind.Singleton, Owned.No, typeof (Mobile.Infrastructure.Automate.IAlgoCrudRequester));
   // EditWatchlistViewModel is exposed under both the interface and the concrete class, with the
   // interface listed first. The lookup string is the interface name.
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel), typeof (Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.ICloseAggregatedPositionsParametersFactory")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.CloseAggregatedPositionsParametersFactory), InstanceKind.Singleton, Owned.No, typeof (Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.ICloseAggregatedPositionsParametersFactory));
   if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.IBlotterLoadingMoreViewModel")
    return CreateRegistrations(typeof (Mobile.ViewModels.Apps.Blotter.BlotterLoadingMoreViewModel), InstanceKind.Transient, Owned.Yes, typeof (Mobile.ViewModels.Apps.Blotter.IBlotterLoadingMoreViewModel));
   // This is reached when none of the seven names match, including when serviceType.FullName is
   // null.
   return CompileTimeRegistrations.EmptyArray;
  }
 }
}
