/*
 * Looks up a container registration for a requested service type by comparing its Type.FullName
 * with fixed strings, one static GetRegistrations method per small group of names. Each method
 * tests its strings in order. The first equal one returns what CreateRegistrations builds from the
 * implementation type, an InstanceKind, an Owned value and every service type that implementation
 * is exposed as. When no string matches, the method returns the class's shared EmptyArray. The
 * methods read no state other than EmptyArray and store nothing, so they can be called in any
 * order and any number of times.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
  public partial class CompileTimeRegistrations : ICompileTimeRegistrations
  {
    /// <summary>
    /// Each GetRegistrationsN method covers a fixed set of service types and is matched only by the
    /// exact namespace-qualified name in Type.FullName. A renamed or moved interface no longer
    /// matches its string and falls through to EmptyArray instead of failing to compile.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations289(Type serviceType)
    {
      // Comparison is ordinal and case-sensitive, so the string has to equal the interface's
      // FullName exactly. Generic or nested types would carry backticks or plus signs in FullName,
      // and none of the names here do.
      if (serviceType.FullName == "Mobile.Domain.Async.IDelayService")
      {
        // SingleInstance is paired with Owned.No throughout this file. The container keeps one
        // shared object and no consumer owns its lifetime.
        return CreateRegistrations(typeof(global::Mobile.Domain.Async.DelayService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Async.IDelayService));
      }
      // The requested interface is declared in Mobile.Domain, but the class passed to
      // CreateRegistrations is in Mobile.Infrastructure. Only the Domain-side name is compared, so
      // a caller asking for the Infrastructure class by its own type gets nothing from this
      // branch.
      if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementRequestService")
      {
        // Every typeof here starts with global::, so name lookup begins at the root namespace.
        // Without it, a namespace or type called Mobile declared inside
        // Mobile.Infrastructure.Container or an enclosing namespace would be found first and would
        // change what these references mean.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Followers.CopyingManagement.CopyingManagementRequestService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementRequestService));
      }
      // This branch is tested only after the two names above fail. The strings in a method are all
      // different, so their order decides how many comparisons a request costs, never which branch
      // wins.
      if (serviceType.FullName == "Mobile.ViewModels.Dialogs.ShareAccountDialog.IShareAccountDialogViewModel")
      {
        // NewInstanceEachTime is paired with Owned.Dedicated throughout this file. Every resolve
        // builds a fresh view model that belongs to the consumer requesting it, so a dialog keeps
        // no state from an earlier dialog.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.ShareAccountDialog.ShareAccountDialogViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Dialogs.ShareAccountDialog.IShareAccountDialogViewModel));
      }
      // The interface and implementation share the Dialogs.BrokerIsSuspendedMessageBox namespace.
      // Unlike the dialog view model just above, this notification service is registered as a
      // single instance with Owned.No.
      if (serviceType.FullName == "Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox.IBrokerIsSuspendedNotificationService")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox.BrokerIsSuspendedNotificationService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox.IBrokerIsSuspendedNotificationService));
      }
      // Worked case: typeof(IRealizedPnLValueSource).FullName is
      // "Mobile.ViewModels.Apps.TradeApp.History.IRealizedPnLValueSource", so the four earlier
      // comparisons are false and this fifth one is true.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IRealizedPnLValueSource")
      {
        // This is a per-resolve value source, so two history screens resolving it get independent
        // instances.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.History.RealizedPnLValueSource), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Apps.TradeApp.History.IRealizedPnLValueSource));
      }
      // Returning the shared empty array, not null, lets callers iterate or test Length without a
      // null check whenever this method does not handle the requested type.
      return EmptyArray;
    }
    /// <summary>
    /// Same shape as the method above: up to five FullName comparisons, an early return on the
    /// first match and the shared EmptyArray on a miss. A null FullName compares unequal to every
    /// literal and also ends at EmptyArray.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations290(Type serviceType)
    {
      // The string names the interface. A request for the class IntroducedTraderTranslator itself
      // has a FullName without the leading I, matches none of these literals and gets EmptyArray
      // from this method.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Partners.IntroducedTraders.IIntroducedTraderTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Partners.IntroducedTraders.IntroducedTraderTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Partners.IntroducedTraders.IIntroducedTraderTranslator));
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoClientAgentProvider")
      {
        // The implementation lives in a different namespace from the interface. Only the interface
        // name is matched here, so moving the implementing class does not change lookup.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.CIdProtoClientAgentProvider), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoClientAgentProvider));
      }
      // The interface and class both sit in AlgoFileProcessing.HashSumCalculation, and the pairing
      // is only what this call states. A second IAlgoFileDecrypter implementation would need this
      // typeof changed, not a new branch with the same string, because that later branch could
      // never be reached.
      if (serviceType.FullName == "Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.IAlgoFileDecrypter")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.AlgoFileDecrypter), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation.IAlgoFileDecrypter));
      }
      // This is the longest literal in the method. A difference in any one character, including in
      // the Validation.TakeProfit segments, leaves the branch unreachable while the typeof
      // arguments still compile.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ISymbolTakeProfitViewModelValidatorFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.SymbolTakeProfitViewModelValidatorFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit.ISymbolTakeProfitViewModelValidatorFactory));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModel")
      {
        // Each request gets its own news info view model, so state is not shared between screens.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.News.NewsInfoViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Apps.TradeApp.News.INewsInfoViewModel));
      }
      // Reached for every FullName other than the five literals above, a null FullName included.
      return EmptyArray;
    }
    /// <summary>
    /// All four registrations in this method are single instances with Owned.No, and none of its
    /// entries is built per resolve.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations291(Type serviceType)
    {
      // The promise factory and its interface share Mobile.Infrastructure.Server.Symbol, so the
      // Infrastructure-level name is what a request must carry, not a Domain one.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IGetSeveralSymbolsPromiseFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.GetSeveralSymbolsPromiseFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Symbol.IGetSeveralSymbolsPromiseFactory));
      }
      if (serviceType.FullName == "Mobile.Domain.Symbols.ISymbolRepository")
      {
        // The interface name comes from the Domain layer and the implementation from
        // Infrastructure. Consumers resolve it through the Domain interface name only.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Symbols.SymbolRepository), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Symbols.ISymbolRepository));
      }
      // Mobile.AlgoModel types are matched the same way as the other layers. The AlgoModel
      // namespace segment and the MainThread prefix are part of the compared string and must be
      // reproduced exactly.
      if (serviceType.FullName == "Mobile.AlgoModel.Chart.IMainThreadChartDataSourceFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.AlgoModel.Chart.MainThreadChartDataSourceFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.AlgoModel.Chart.IMainThreadChartDataSourceFactory));
      }
      // OrderPrototypeFactory is registered as one shared instance. If it is moved to per-resolve,
      // the InstanceKind and the Owned argument change together to keep the pairing this file
      // follows.
      if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.PendingOrder.IOrderPrototypeFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.PendingOrder.OrderPrototypeFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Symbols.Trade.PendingOrder.IOrderPrototypeFactory));
      }
      // A request for SymbolRepository itself, rather than ISymbolRepository, compares unequal to
      // all four strings and returns here.
      return EmptyArray;
    }
    /// <summary>
    /// There are seven branches. Only the IBlotterItemRepository branch passes more than one
    /// service type, and only the restart-copying warnings view model is per resolve.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations292(Type serviceType)
    {
      // Both the token storage interface and OAuthTokenStorage live in
      // Mobile.Domain.CId.Authentication, so this branch involves no Infrastructure type.
      if (serviceType.FullName == "Mobile.Domain.CId.Authentication.IOAuthTokenStorage")
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.CId.Authentication.OAuthTokenStorage), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.CId.Authentication.IOAuthTokenStorage));
      }
      // Mobile.Connection is a namespace of its own, separate from the Mobile.Infrastructure
      // connection namespaces elsewhere in this file. The literal must keep the shorter
      // Mobile.Connection.Translators path.
      if (serviceType.FullName == "Mobile.Connection.Translators.IServerErrorTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Connection.Translators.ServerErrorTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Connection.Translators.IServerErrorTranslator));
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ISwapCalculationRecordTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.SwapCalculationRecordTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Translators.ISwapCalculationRecordTranslator));
      }
      // The network provider and its interface are both in Mobile.Infrastructure.Network and are
      // registered as a single shared instance.
      if (serviceType.FullName == "Mobile.Infrastructure.Network.INetworkStateBecomesConnectedProvider")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Network.NetworkStateBecomesConnectedProvider), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Network.INetworkStateBecomesConnectedProvider));
      }
      // IAutoConnectDaemon is declared in Mobile.Domain.CId, while the class built for it is in
      // Mobile.Infrastructure.Connection.AutoConnect. Moving the class touches only the typeof;
      // moving the interface also needs this string updated.
      if (serviceType.FullName == "Mobile.Domain.CId.IAutoConnectDaemon")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.AutoConnect.AutoConnectDaemon), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.CId.IAutoConnectDaemon));
      }
      if (serviceType.FullName == "Mobile.Domain.Blotter.IBlotterItemRepository")
      {
        // One shared BlotterItemRepository is exposed under both IBlotterItemRepository and
        // IWritableBlotterItemRepository. A lookup only reaches this branch by the read interface
        // name, and the second type is listed here so that both views refer to the same instance.
        // If the two were registered separately as singletons, writes through one would not be
        // seen through the other.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Items.BlotterItemRepository), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Blotter.IBlotterItemRepository), typeof(global::Mobile.Infrastructure.Blotter.Items.IWritableBlotterItemRepository));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingWarningsViewModel")
      {
        // A fresh warnings view model is created for each restart-copying flow.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingWarningsViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingWarningsViewModel));
      }
      // Seven literals are compared before this return. A FullName unequal to all of them,
      // whichever namespace it comes from, gets the empty result.
      return EmptyArray;
    }
    /// <summary>
    /// Four names are handled here, and the three Infrastructure services among them are single
    /// instances with Owned.No.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations293(Type serviceType)
    {
      // The pump source interface is declared in Mobile.Infrastructure, not Mobile.Domain, so a
      // request reaching this registration must carry the Infrastructure name.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionPumpSource")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Bonuses.BonusTransactionPumpSource), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionPumpSource));
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Services.IShareService")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.ShareService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Services.IShareService));
      }
      // The post-message handler and its interface both live in Automate.PostMessages. As in every
      // branch, the match is on the interface string only.
      if (serviceType.FullName == "Mobile.Infrastructure.Automate.PostMessages.IAlgoPostMessageHandler")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Automate.PostMessages.AlgoPostMessageHandler), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Automate.PostMessages.IAlgoPostMessageHandler));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.AccountCreated.IAccountCreatedItemViewModel")
          return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.AccountCreated.AccountCreatedItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.AccountCreated.IAccountCreatedItemViewModel));
      return EmptyArray;
    }
    /// <summary>
    /// There are seven branches, all single instances with Owned.No. Four of them register chart
    /// drawing pieces from ViewModels.Chart and Views.Drawings.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations294(Type serviceType)
    {
      // The restart-copying rules factory and its interface are both Domain types, so this
      // registration pulls in nothing from Infrastructure or ViewModels.
      if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.IRestartCopyingRulesFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.RestartCopyingRulesFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation.IRestartCopyingRulesFactory));
      }
      // IEnabledAppsValueSource is a single instance here, while IRealizedPnLValueSource in
      // GetRegistrations289 is per resolve. Value sources do not share one lifetime, so check each
      // branch rather than relying on the name suffix.
      if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IEnabledAppsValueSource")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.ValueSources.EnabledAppsValueSource), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.ValueSources.IEnabledAppsValueSource));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IRectangleCoordinateParametersFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.RectangleCoordinateParametersFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IRectangleCoordinateParametersFactory));
      }
      // The vertical-line and ellipse strategies each have their own interface and branch. Adding
      // another drawing strategy means a new literal equal to that interface's FullName, plus a
      // matching typeof pair.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine.IVerticalLineInteractionStrategy")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine.VerticalLineInteractionStrategy), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine.IVerticalLineInteractionStrategy));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseInteractionStrategy")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.EllipseInteractionStrategy), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseInteractionStrategy));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabKindToViewModelTypeDictionary")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabKindToViewModelTypeDictionary), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabKindToViewModelTypeDictionary));
      }
      // FibonacciLevelRenderer is the only Mobile.Views type in this method, and the views layer
      // is matched by the same FullName rule as the others.
      if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciLevelRenderer")
      {
        return CreateRegistrations(typeof(global::Mobile.Views.Drawings.FibonacciLevelRenderer), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Views.Drawings.IFibonacciLevelRenderer));
      }
      // Any FullName outside these seven literals returns EmptyArray.
      return EmptyArray;
    }
    /// <summary>
    /// There are seven branches. Only IStartupBackStackConfigurationFactory has its interface and
    /// class in different layers, and only ISymbolOverviewTabsProvider is built per resolve.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations295(Type serviceType)
    {
      // The translator interface and class share Server.Trading.Signals.TradingCentral. Like the
      // other translators in this file, it is registered as a single instance.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Trading.Signals.TradingCentral.ITradingCentralTargetsTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Trading.Signals.TradingCentral.TradingCentralTargetsTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Trading.Signals.TradingCentral.ITradingCentralTargetsTranslator));
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdAuthEventTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.CIdAuthEventTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdAuthEventTranslator));
      }
      // The interface is in Mobile.ViewModels.Services.Navigation while the class is in
      // Mobile.Infrastructure.Navigation. The ViewModels-side string is the one a request must
      // match.
      if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IStartupBackStackConfigurationFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Navigation.StartupBackStackConfigurationFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Services.Navigation.IStartupBackStackConfigurationFactory));
      }
      // The blotter app initialization service is registered once and shared, with Owned.No. Its
      // interface is Infrastructure-level, not Domain-level.
      if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Initialize.IBlotterAppInitializationService")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Blotter.Initialize.BlotterAppInitializationService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Blotter.Initialize.IBlotterAppInitializationService));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelCollectionMasterFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.TradingCentralLevelViewModelCollectionMasterFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories.ITradingCentralLevelViewModelCollectionMasterFactory));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IColorConfigurationProvider")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Colors.ColorConfigurationProvider), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Colors.IColorConfigurationProvider));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabsProvider")
      {
        // The tab provider is created per resolve with dedicated ownership, unlike the singleton
        // tab-to-view-model dictionary it works with, so each symbol overview gets its own tab
        // set.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolOverviewTabsProvider), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewTabsProvider));
      }
      return EmptyArray;
    }
    /// <summary>
    /// There are five branches. The Roi data source factory and the error screen view model are per
    /// resolve, and the other three are single instances.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations296(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.Domain.Copy.Roi.IStrategyProviderRoiDataSourceFactory")
      {
        // This factory is per-instance and owned by its consumer, unlike most factories in this
        // file, which are singletons. A consumer that disposes it affects only its own copy.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Copy.Roi.StrategyProviderRoiDataSourceFactory), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.Domain.Copy.Roi.IStrategyProviderRoiDataSourceFactory));
      }
      // The GuiSettings loading monitor and its interface share Server.Connection.CId.GuiSettings
      // and are registered as one shared instance.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.GuiSettings.ICrossBrokerGuiSettingsLoadingMonitor")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.GuiSettings.CrossBrokerGuiSettingsLoadingMonitor), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connection.CId.GuiSettings.ICrossBrokerGuiSettingsLoadingMonitor));
      }
      if (serviceType.FullName == "Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel")
      {
        // A new error-screen view model is created each time the screen is shown.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.BrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable.IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel));
      }
      // The detection service and its interface both sit in Mobile.ViewModels.CreateAccount. It is
      // a single instance, unlike the error screen view model just above.
      if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.IBrokersWithAvailableAccountCreationDetectionService")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.BrokersWithAvailableAccountCreationDetectionService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.CreateAccount.IBrokersWithAvailableAccountCreationDetectionService));
      }
      // CurrentBarUIThreadServiceFactory is a single instance with Owned.No, while the Roi data
      // source factory at the top of this method is per resolve. Factory lifetimes here differ
      // branch by branch.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.ICurrentBarUIThreadServiceFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.CurrentBarUIThreadServiceFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Services.ICurrentBarUIThreadServiceFactory));
      }
      return EmptyArray;
    }
    /// <summary>
    /// There are four branches. IPriceAlertService is the only interface here whose class sits in a
    /// differently named namespace.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations297(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.ITransactionTranslator")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.TransactionTranslator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Translators.ITransactionTranslator));
      }
      // The interface namespace ends in CId.EmailAlerts but the class is in
      // Server.Connection.CId.Alerts, so neither name can be derived from the other. Both are
      // stated explicitly.
      if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.IPriceAlertService")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Alerts.PriceAlertService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.CId.EmailAlerts.IPriceAlertService));
      }
      // The text drawing parameters factory is a single instance with Owned.No, as is every
      // DrawingSettings factory registered in this file.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ITextDrawingFullParametersListFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.TextDrawingFullParametersListFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ITextDrawingFullParametersListFactory));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModel")
      {
        // One linked-account view model is created per resolve, so each row of an account selector
        // gets its own instance.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.Selector.LinkedAccountViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Accounts.Selector.ILinkedAccountViewModel));
      }
      return EmptyArray;
    }
    /// <summary>
    /// There are nine branches, the most of any method in this file. Two of them expose one
    /// implementation under two service types.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations298(Type serviceType)
    {
      // This branch and the next pair Domain interfaces with Domain classes, so neither involves
      // an Infrastructure type.
      if (serviceType.FullName == "Mobile.Domain.Trading.Positions.IPositionProfitMonitor")
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Trading.Positions.PositionProfitMonitor), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Trading.Positions.IPositionProfitMonitor));
      }
      if (serviceType.FullName == "Mobile.Domain.Timers.IEventWithThrottlingFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Timers.EventWithThrottlingFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Timers.IEventWithThrottlingFactory));
      }
      if (serviceType.FullName == "Mobile.Connection.Handlers.Outbound.Handshake.IServerUpgradeToProtobufHandshakeGenerator")
      {
        // The generator is exposed under both the server-specific handshake interface and the
        // general IUpgradeToProtobufHandshakeGenerator, and both share the one singleton. Matching
        // happens only on the server-specific name.
        return CreateRegistrations(typeof(global::Mobile.Connection.Handlers.Outbound.Handshake.ServerUpgradeToProtobufHandshakeGenerator), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Connection.Handlers.Outbound.Handshake.IServerUpgradeToProtobufHandshakeGenerator), typeof(global::Mobile.Connection.Handlers.Outbound.Handshake.IUpgradeToProtobufHandshakeGenerator));
      }
      // Note the plural Server.Connections.BestProxy here versus Server.Connection elsewhere in
      // this file. Each literal has to match its own namespace spelling.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.IProxyListDownloaderFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.ProxyListDownloaderFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.IProxyListDownloaderFactory));
      }
      // DataSeriesNameProvider is in Mobile.AlgoModel.Series and is a single instance, like
      // IMainThreadChartDataSourceFactory in GetRegistrations291.
      if (serviceType.FullName == "Mobile.AlgoModel.Series.IDataSeriesNameProvider")
      {
        return CreateRegistrations(typeof(global::Mobile.AlgoModel.Series.DataSeriesNameProvider), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.AlgoModel.Series.IDataSeriesNameProvider));
      }
      if (serviceType.FullName == "Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService")
      {
        // ChartSettingsPersistenceService also serves IChartDefaultMagnetTypeProvider, so the
        // default magnet type comes from the same singleton that persists chart settings. Dropping
        // the extra type would detach the two.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.Settings.ChartSettingsPersistenceService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService), typeof(global::Mobile.Domain.Drawings.Magnet.IChartDefaultMagnetTypeProvider));
      }
      // WhatsNewViewModel uses the per-resolve pairing of NewInstanceEachTime with
      // Owned.Dedicated, as does the validator at the end of this method.
      if (serviceType.FullName == "Mobile.ViewModels.WhatsNew.IWhatsNewViewModel")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.WhatsNew.WhatsNewViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.WhatsNew.IWhatsNewViewModel));
      }
      // ViewModels.Controls.Protection is singular here and ViewModels.Controls.Protections is
      // plural in the next branch. Each literal must repeat its own namespace spelling.
      if (serviceType.FullName == "Mobile.ViewModels.Controls.Protection.StopLoss.IMobileIsGuaranteedStopLossAllowedValueSourceFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protection.StopLoss.MobileIsGuaranteedStopLossAllowedValueSourceFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Controls.Protection.StopLoss.IMobileIsGuaranteedStopLossAllowedValueSourceFactory));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionWorseGslValidator")
      {
        // The validator is per-instance with dedicated ownership, so any state it holds stays with
        // one modify-position flow.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.ModifyPositionWorseGslValidator), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Controls.Protections.IModifyPositionWorseGslValidator));
      }
      // Reached after all nine comparisons fail, so with this many branches a miss costs nine
      // FullName reads and string comparisons.
      return EmptyArray;
    }
    /// <summary>
    /// There are three branches, the fewest in this file, and one of them is per resolve.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations299(Type serviceType)
    {
      // IQuickTradeService and QuickTradeService share Mobile.ViewModels.Services.QuickTrade and
      // are registered as a single instance with Owned.No.
      if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeService")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.QuickTrade.QuickTradeService), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Services.QuickTrade.IQuickTradeService));
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IUIThreadChartPriceScrollableCollectionViewModel")
      {
        // The scrollable collection view model is created per chart, and each chart owns and
        // disposes its own.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.UIThreadChartPriceScrollableCollectionViewModel), InstanceKind.NewInstanceEachTime, Owned.Dedicated, typeof(global::Mobile.ViewModels.Chart.Trades.IUIThreadChartPriceScrollableCollectionViewModel));
      }
      // The crosshair panel controller factory is a single instance, while the scrollable
      // collection view model above is per resolve. The two lifetimes are set independently in
      // each branch.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.ICrosshairPanelControllerFactory")
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Controllers.CrosshairPanelControllerFactory), InstanceKind.SingleInstance, Owned.No, typeof(global::Mobile.ViewModels.Chart.Controllers.ICrosshairPanelControllerFactory));
      }
      // If no branch matches, the result is the same EmptyArray as in every other lookup method
      // here.
      return EmptyArray;
    }
  }
}
