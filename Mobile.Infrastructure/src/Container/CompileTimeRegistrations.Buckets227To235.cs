/*
 * Maps a requested service Type to its registration set for nine numbered buckets, 227 to 235, of
 * the partial CompileTimeRegistrations class. Each GetRegistrationsN method reads
 * serviceType.FullName in each branch and compares it with literal contract names. The comparison
 * is ordinal and case-sensitive. The first match returns the result of CreateRegistrations, called
 * with an implementation type, an InstanceKind, an Owned value and the service types the
 * implementation is exposed as. When no branch matches, the method returns the shared EmptyArray.
 * The methods hold no state and need no call order, and each one answers only for its own names.
 */
using System;
using System.CodeDom.Compiler;
using Core.Container.Registry;
using Core.Container.Build;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        #region GetRegistrations227
        
        /// <summary>
        /// Returns the registrations for one service type out of a fixed set of contracts. Matching
        /// is by exact Type.FullName, so a renamed or moved contract no longer matches and the
        /// caller gets the empty result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations227(Type serviceType)
        {
            // A null serviceType throws NullReferenceException on this first FullName read, before
            // any branch is chosen. A generic type parameter has a null FullName, which is unequal
            // to every literal, so it ends at the last return.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.ITakeProfitBuySellPriceValidator")
            {
                // This is the only branch in this method that passes InstanceKind.Singleton with
                // Owned.No. The global:: prefixes resolve Mobile and Core from the root namespace,
                // so no nearer namespace with those names can capture them.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.TakeProfitBuySellPriceValidator), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.ViewModels.Controls.Protections.ITakeProfitBuySellPriceValidator));
            }

            // Each branch compares full names as strings rather than Type identity. A type with
            // the same full name from another assembly would match too.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseDynamicLinksSetter")
            {
                // One implementation is registered under both the provider and the setter
                // contracts. Asking for either name leads to the same registration shape, built
                // with SingleThreadTransient and no ownership.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.FirebaseDynamicLinksProvider), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseDynamicLinksProvider), typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseDynamicLinksSetter));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Account.IAccountSharingService")
            {
                // Contract and implementation are in different namespaces: the Domain interface is
                // matched and the Infrastructure class is built. Renaming the class breaks the
                // build here, but renaming the interface only makes this literal stale, and the
                // code still compiles.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Account.AccountSharingService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Account.IAccountSharingService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel")
            {
                // The concrete view model is itself listed as a service type beside its interface.
                // This means a request by the class name resolves here as well as a request by the
                // interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.IReferralViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals.ReferralViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOptionsViewModel")
            {
                // Passes SharedWithinUsing with Owned.ByOwner and a single service type, so the
                // chart options contract is the only name that is both matched and registered in
                // this branch.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOptionsViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Options.IChartOptionsViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IFollowerBalanceValueSource")
            {
                // Each branch ends in return, so the else keywords add no control flow. Removing
                // or reordering them does not change which branch answers a given name.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.FollowerBalanceValueSource), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IFollowerBalanceValueSource));
            }
            
            // EmptyArray is returned for every name not listed above. An unknown contract
            // therefore yields no registrations rather than null or an exception.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Target.ITargetBlotterItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Target.TargetBlotterItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Target.ITargetBlotterItemViewModel));
            // Reached when none of the seven tested names matched. One example is the provider
            // contract that the dynamic-links setter branch registers: its name is never tested
            // here, so a request for it by that name gets EmptyArray from this method.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations228
        
        /// <summary>
        /// This method follows the same lookup rule as the other GetRegistrations methods. Each
        /// string must equal the FullName of the contract exactly, including namespace, because
        /// branches never fall through to one another.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations228(Type serviceType)
        {
            // For a nested contract, FullName uses a '+' separator, and for a constructed generic
            // contract it includes assembly-qualified arguments. Neither form can equal these
            // dotted literals.
            if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.IExchangerAsyncFactory")
            {
                // A factory contract gets SingleThreadTransient with Owned.None. That pair is used
                // by every branch in this method except the two view-model branches.
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.Exchangers.ExchangerAsyncFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Symbols.Exchangers.IExchangerAsyncFactory));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Assets.IUsdAssetProvider")
            {
                // Interface and class share the Mobile.Domain.Assets namespace, so the literal and
                // the typeof(IUsdAssetProvider) argument name the same type. Every branch relies
                // on keeping these two in step.
                return CreateRegistrations(typeof(Mobile.Domain.Assets.UsdAssetProvider), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Assets.IUsdAssetProvider));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistResponseToDomainTranslator")
            {
                // The contract lives under Server.Connection.CId. CId is part of the namespace
                // text, so its exact casing is part of what must match.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.WatchlistResponseToDomainTranslator), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.IWatchlistResponseToDomainTranslator));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IChartsWorkspaceLoader")
            {
                // The contract is in Domain.Chart.Workspaces, but the class is in
                // Infrastructure.Chart.Workspace. Only the contract's spelling is compared, so the
                // class can move without touching this literal.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.ChartsWorkspaceLoader), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Chart.Workspaces.IChartsWorkspaceLoader));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.ICrossBrokerBlotterFilterTranslatorHelper")
            {
                // Worked case: typeof(ICrossBrokerBlotterFilterTranslatorHelper).FullName equals
                // this literal, so this call runs. The same name in different casing would fall
                // through to EmptyArray because == on strings is ordinal.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.CrossBrokerBlotterFilterTranslatorHelper), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Blotter.Translators.ICrossBrokerBlotterFilterTranslatorHelper));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IOrderPrototypeEntryPriceViewModelFactory")
            {
                // Returns a transient factory registration with one service type, so only the
                // factory contract's own name leads here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.OrderPrototypeEntryPriceViewModelFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.Trades.IOrderPrototypeEntryPriceViewModelFactory));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelsListViewModel")
            {
                // View models here use SharedWithinUsing with Owned.ByOwner. Factories and
                // services in this method use SingleThreadTransient with Owned.None. Changing one
                // of these pairs changes both how the instance is shared and who disposes it.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.DrawingLevelsListViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelsListViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModel")
            {
                // A view-model contract, so SharedWithinUsing and Owned.ByOwner are passed, the
                // same as the drawing-levels branch above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.SizeWithExpectedMarginViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusViewModelFactory")
            {
                // A factory contract under a ViewModels namespace still gets the transient pair
                // rather than the shared, owner-owned pair.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusViewModelFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusViewModelFactory));
            }
            
            // Any of the nine tested names returns before this line. Everything else ends here,
            // including a type whose FullName is null.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations229
        
        /// <summary>
        /// The lookup is by full name. The first matching branch returns, so the order of the
        /// branches only matters if two strings were equal.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations229(Type serviceType)
        {
            // The branch strings here span Domain, Infrastructure and ViewModels namespaces. The
            // method groups contracts only by bucket, not by layer.
            if (serviceType.FullName == "Mobile.Domain.Account.ICreateAccountAllowedCurrenciesRepository")
            {
                // Contract and class share Mobile.Domain.Account, and one service type is passed.
                return CreateRegistrations(typeof(Mobile.Domain.Account.CreateAccountAllowedCurrenciesRepository), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Account.ICreateAccountAllowedCurrenciesRepository));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IStopOutQuestionTranslator")
            {
                // A translator in ProfileManagement.Translation, registered transient with no
                // ownership, the same as the period-of-execution translator in bucket 235.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.StopOutQuestionTranslator), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IStopOutQuestionTranslator));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistOrderCleaner")
            {
                // The cleaner contract under Server.Connection.CId.Watchlist maps to the class of
                // the same name without the leading I.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistOrderCleaner), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistOrderCleaner));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Connection.ICIdMainConnectionStatusProvider")
            {
                // The branch is reached by the status-provider name, but it registers one
                // implementation under five contracts. Every one of those contracts is passed so
                // the registration covers the manager, the status provider, the logged-in user
                // service, the communicator and the proxy info provider.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.CId.Authentication.ICIdMainConnectionManager), typeof(Mobile.Domain.Connection.ICIdMainConnectionStatusProvider), typeof(Mobile.Domain.Connection.ICIdLoggedInUserService), typeof(Mobile.Domain.CId.Authentication.ICIdCommunicator), typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Monitors.IShowBrokerIsSuspendedNotificationMonitor")
            {
                // This monitor contract sits in a ViewModels namespace but takes
                // SingleThreadTransient and Owned.None.
                return CreateRegistrations(typeof(Mobile.ViewModels.Monitors.ShowBrokerIsSuspendedNotificationMonitor), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Monitors.IShowBrokerIsSuspendedNotificationMonitor));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciTimezonesCoordinateParametersFactory")
            {
                // A factory contract for chart-sheet coordinate parameters, registered transient
                // with no ownership and one service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.FibonacciTimezonesCoordinateParametersFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciTimezonesCoordinateParametersFactory));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Header.ISymbolHistoryTabHeaderViewModel")
            {
                // The history tab header contract gets SharedWithinUsing and Owned.ByOwner, the
                // only shared registration in this method apart from none other.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.Header.SymbolHistoryTabHeaderViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.TradeApp.History.Header.ISymbolHistoryTabHeaderViewModel));
            }
            
      // This test is a separate if after the else-if chain. That is equivalent, because every
      // earlier branch returns, so it is reached only when none of the seven names above matched.
      if(serviceType.FullName== "Mobile.Infrastructure.CId.ELRONEX.IElronexOneTimeTokenService")
      {
        // This call alone in the document passes Owned.All, together with Singleton. Its
        // Core.Container prefix has no global:: qualifier, so it resolves through ordinary
        // namespace lookup starting from Mobile.Infrastructure.Container.
        return CreateRegistrations(typeof(Mobile.Infrastructure.CId.ELRONEX.ElronexOneTimeTokenService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.CId.ELRONEX.IElronexOneTimeTokenService));
      }
            // Requests for the manager, logged-in user, communicator or proxy info contracts from
            // the five-contract branch reach this line. Only the status-provider name is tested,
            // so these get EmptyArray from this method.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations230
        
        /// <summary>
        /// This method holds the same name-to-registration table for chart and copy-trading
        /// contracts. It returns EmptyArray when no name matches.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations230(Type serviceType)
        {
            // The first of four names tested here. The contract lives in ViewModels.Chart.Services
            // but gets the transient service pair.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IIndicatorLimitService")
            {
                // Matched by the interface name only, and registered under that one contract.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.IndicatorLimitService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.Services.IIndicatorLimitService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartPriceAlertsOptionViewModel")
            {
                // The price alerts option view model takes SharedWithinUsing with Owned.ByOwner,
                // like the chart orders option in bucket 235 and the chart options view model in
                // bucket 227.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartPriceAlertsOptionViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Options.IChartPriceAlertsOptionViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IRectangleCreateRenderingModelService")
            {
                // The rectangle rendering-model service uses the same settings as its text
                // counterpart in bucket 234.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.RectangleCreateRenderingModelService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IRectangleCreateRenderingModelService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses.IPlantStatusTooltipNotification")
            {
                // This notification contract gets the view-model settings here: SharedWithinUsing
                // and Owned.ByOwner.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses.PlantStatusTooltipNotification), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses.IPlantStatusTooltipNotification));
            }
            
            // Reached for every name other than the four tested above.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations231
        
        /// <summary>
        /// The lookup is by exact full name, with one registration set per contract name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations231(Type serviceType)
        {
            // This contract comes from Core.Tools rather than Mobile. The lookup treats both
            // prefixes alike, as plain text.
            if (serviceType.FullName == "Core.Tools.Threading.IDeferredEventsFactory")
            {
                // The contract is in Core.Tools.Threading and the implementation in
                // Core.Tools.Implementation.Threading. The interface name is the one compared.
                return CreateRegistrations(typeof(Core.Tools.Implementation.Threading.DeferredEventsFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Core.Tools.Threading.IDeferredEventsFactory));
            }
        	else
        	if (serviceType.FullName == "Core.Tools.Application.Configuration.IVerboseLoggingService")
            {
                // The logging service is exposed as both the provider and the service contract.
                // Only the service name selects this branch here.
                return CreateRegistrations(typeof(Core.Tools.Application.Configuration.VerboseLoggingService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Core.Tools.Application.Configuration.IVerboseLoggingProvider), typeof(Core.Tools.Application.Configuration.IVerboseLoggingService));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Connection.IServerConnectionStatusProvider")
            {
                // The server connection manager is registered under four contracts at once: the
                // manager, the current trader account provider, the communicator and the status
                // provider. The status-provider name is the one matched in this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Managers.ServerConnectionManager), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.Managers.IServerConnectionManager), typeof(Mobile.Domain.User.ICurrentTraderAccountProvider), typeof(Mobile.Domain.Connection.IServerCommunicator), typeof(Mobile.Domain.Connection.IServerConnectionStatusProvider));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementService")
            {
                // Here the contract lives in the view-model namespace but the implementation lives
                // in infrastructure. The string compared must be the contract's name, not the
                // implementation's.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.EmailStatementService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IEmailStatementService));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Broker.IBrokerColorCalculator")
            {
                // Contract and class share Mobile.Infrastructure.Broker, registered transient with
                // no ownership.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Broker.BrokerColorCalculator), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Broker.IBrokerColorCalculator));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors.IErrorViewModelFactory")
            {
                // A factory for start-copying errors, so it takes the factory pair:
                // SingleThreadTransient and Owned.None.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors.ErrorViewModelFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors.IErrorViewModelFactory));
            }
            
            // Requests for IVerboseLoggingProvider or IServerConnectionManager arrive here. Both
            // appear in registrations above, but neither name is tested in this method.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations232
        
        /// <summary>
        /// This method covers account, partner-program, chart-sheet and order view-model contracts.
        /// Unmatched names get EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations232(Type serviceType)
        {
            // All seven branches here pass exactly one service type, so each contract is reachable
            // only by its own name.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Accounts.ISwitchToLiveAccountService")
            {
                // The account switching contract and class share ViewModels.Services.Accounts, and
                // the transient pair is passed.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Accounts.SwitchToLiveAccountService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Services.Accounts.ISwitchToLiveAccountService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralRankCollectionViewModel")
            {
                // The partner-program rank collection view model gets SharedWithinUsing and
                // Owned.ByOwner.
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferralRankCollectionViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralRankCollectionViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Notifications.INotificationPanelViewModel")
            {
                // The notification panel view model takes the same shared, owner-owned pair as the
                // rank collection above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.NotificationPanelViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Notifications.INotificationPanelViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartToolsPanelViewModelFactory")
            {
                // The tools panel factory is transient. The sheet view model in the Sheet
                // sub-namespace below is shared within using instead.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ChartToolsPanelViewModelFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.FullScreenChart.IChartToolsPanelViewModelFactory));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetViewModel")
            {
                // The options sheet view model is shared within using and owned by its owner, like
                // the notification panel above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartOptionsSheetViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.ISymbolShareToolbarItemViewModel")
            {
                // The symbol share toolbar item view model also gets the shared, owner-owned pair.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.SymbolShareToolbarItemViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.ISymbolShareToolbarItemViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory")
            {
                // This is the longest contract name in the method. A single character difference
                // in the literal would send requests for it to EmptyArray with no compile error.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.PlaceOrderButtonDescriptionForPendingOrderValueSourceFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory));
            }
            
            // Reached when none of the seven names above matched.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations233
        
        /// <summary>
        /// The lookup is by exact full name. Here the clipboard service maps a view-model contract
        /// to an infrastructure implementation.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations233(Type serviceType)
        {
            // Three names are tested here.
            if (serviceType.FullName == "Mobile.ViewModels.Services.ICopyTextToClipboardService")
            {
                // Transient with Owned.None. A renamed implementation class breaks the build at
                // this typeof, whereas a renamed contract only breaks the literal match above.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.CopyTextToClipboardService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Services.ICopyTextToClipboardService));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingQueue")
            {
                // The loading queue is SharedWithinUsing and Owned.ByOwner. Code that resolves it
                // within one using scope shares the instance, and its owner is responsible for
                // releasing it.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.PersistenceService.MementoesLoadingQueue), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.Infrastructure.Persistence.PersistenceService.IMementoesLoadingQueue));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.ICustomColorPickerViewModel")
            {
                // The custom color picker view model is shared within a using scope and owned by
                // its owner.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.CustomColorPickerViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ICustomColorPickerViewModel));
            }
            
            // Anything other than the three tested names returns here.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations234
        
        /// <summary>
        /// This method maps chart, quick-trade, KYC and history contracts by full name.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations234(Type serviceType)
        {
            // As in every method, a null serviceType throws at this first FullName read.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.IChartSourceUnloadScheduler")
            {
                // This scheduler contract is in an Infrastructure namespace, yet it is passed
                // SharedWithinUsing and Owned.ByOwner, the same settings the view models use.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.ChartSourceUnloadScheduler), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.Infrastructure.Server.ChartSource.IChartSourceUnloadScheduler));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.IMarketOrderCommandListener")
            {
                // The quick-trade command listener also uses the shared, owner-owned pair.
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.MarketOrderCommandListener), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Symbols.Trade.QuickTrade.IMarketOrderCommandListener));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUsTaxCitizenValidator")
            {
                // The contract and its implementation sit in different namespaces,
                // Selectable.Factories and Editable.BooleanProperties.Validation. Only the
                // contract's full name is matched.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation.UsTaxCitizenValidator), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUsTaxCitizenValidator));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.LazyLoading.IExtraDataDownloaderFactory")
            {
                // The lazy-loading downloader factory is registered transient with no ownership.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.LazyLoading.ExtraDataDownloaderFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.LazyLoading.IExtraDataDownloaderFactory));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ITextCreateRenderingModelService")
            {
                // The text rendering-model service has the same settings as the rectangle one in
                // bucket 230.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.TextCreateRenderingModelService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.ITextCreateRenderingModelService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.ICloseMagneticStrategy")
            {
                // The crosshair magnetic strategy and price calculation service are both
                // SharedWithinUsing and Owned.ByOwner. This holds even though they are services
                // rather than view models.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.CloseMagneticStrategy), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.ICloseMagneticStrategy));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticChartPriceCalculationService")
            {
                // Same settings as the close magnetic strategy above. Each of the two crosshair
                // contracts is matched and registered on its own, not as one combined
                // registration.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.MagneticChartPriceCalculationService), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Crosshair.Magnetic.IMagneticChartPriceCalculationService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.ISymbolOverviewAutochartistsCardViewModel")
            {
                // A card view model for the symbol overview main tab: SharedWithinUsing,
                // Owned.ByOwner and one service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.SymbolOverviewAutochartistsCardViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.ISymbolOverviewAutochartistsCardViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info.IDealOffsetCollectionViewModelFactory")
            {
                // A factory for deal offset collections in history deal details, registered
                // transient with no ownership.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info.DealOffsetCollectionViewModelFactory), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info.IDealOffsetCollectionViewModelFactory));
            }
            
            // Nine names are tested above, and anything else returns here.
            return EmptyArray;
        }
        #endregion
        
        #region GetRegistrations235
        
        /// <summary>
        /// This method covers the transaction, profile translation, KYC settings, email alert,
        /// storage migration, workspace and blotter contracts. It returns EmptyArray when none
        /// match.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations235(Type serviceType)
        {
            // The repository contract sits in Mobile.Domain.Transactions and its class in
            // Server.Repositories. The Domain name is the one compared.
            if (serviceType.FullName == "Mobile.Domain.Transactions.ILazyTransactionRepository")
            {
                // Transient with Owned.None, registered under its single Domain contract.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.LazyTransactionRepository), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Transactions.ILazyTransactionRepository));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IPeriodOfExecutionQuestionTranslator")
            {
                // A question translator in ProfileManagement.Translation, with the same settings
                // as the stop-out translator in bucket 229.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.PeriodOfExecutionQuestionTranslator), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IPeriodOfExecutionQuestionTranslator));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.Kyc.IKycGuiSettingsStorage")
            {
                // Contract and class for the Kyc GUI settings storage share
                // Server.GuiSettings.Kyc.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.GuiSettings.Kyc.KycGuiSettingsStorage), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Infrastructure.Server.GuiSettings.Kyc.IKycGuiSettingsStorage));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.IEmailStatementAlertService")
            {
                // The alert contract is in Domain.CId.EmailAlerts and the class under
                // Server.Connection.CId.Alerts. Only the Domain name routes here.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.EmailStatementAlertService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.CId.EmailAlerts.IEmailStatementAlertService));
            }
        	else
        	if (serviceType.FullName == "Mobile.Infrastructure.Persistence.Migration.IMobileStorageMigrator")
            {
                // The storage migrator is SharedWithinUsing and Owned.ByOwner, unlike the
                // transient infrastructure services around it.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.Migration.MobileStorageMigrator), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.Infrastructure.Persistence.Migration.IMobileStorageMigrator));
            }
        	else
        	if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IWorkspaceChartService")
            {
                // The workspace chart service follows the same Domain-to-Infrastructure split as
                // the workspace loader in bucket 228.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.WorkspaceChartService), InstanceKind.SingleThreadTransient, Owned.None, typeof(Mobile.Domain.Chart.Workspaces.IWorkspaceChartService));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.FollowUs.FollowUsViewModel")
            {
                // Here the class name is the matched service type, and the registration also lists
                // IFollowUsViewModel. Either name shares the same settings.
                return CreateRegistrations(typeof(Mobile.ViewModels.FollowUs.FollowUsViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.FollowUs.FollowUsViewModel), typeof(Mobile.ViewModels.FollowUs.IFollowUsViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartOrdersOptionViewModel")
            {
                // The chart orders option view model is shared within using and owned by its
                // owner.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Options.ChartOrdersOptionViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Chart.Options.IChartOrdersOptionViewModel));
            }
        	else
        	if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.IBlotterErrorViewModel")
            {
                // The blotter error view model is the last branch in this bucket and uses the
                // view-model pair.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.BlotterErrorViewModel), InstanceKind.SharedWithinUsing, Owned.ByOwner, typeof(Mobile.ViewModels.Apps.Blotter.IBlotterErrorViewModel));
            }
            
            // Requests for IFollowUsViewModel reach this line. It is registered together with the
            // FollowUs class, but only the class name is tested.
            return EmptyArray;
        }
        #endregion
    }
}
