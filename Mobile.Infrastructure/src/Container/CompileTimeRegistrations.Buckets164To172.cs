/*
 * Maps a requested service type to a container registration by comparing the type's runtime
 * FullName against fixed strings, one static lookup method per numbered group of names. Each
 * method tests its names from top to bottom. On the first exact match it passes
 * CreateRegistrations the implementation type, an InstanceKind, an Owned mode and the service
 * types to expose. A name that matches nothing returns EmptyArray. The methods keep no state of
 * their own and never call one another. Every registration here takes one of two shapes:
 * SingleInstance with Owned.None, or SingleInstancePerOwned with Owned.Self.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Resolves only the eight names tested below, and any other type ends at EmptyArray. The
        /// string == comparison is ordinal and case-sensitive, so a name that differs only in
        /// letter case does not match. A null serviceType throws NullReferenceException at the
        /// first FullName read, before any branch is chosen.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations164(Type serviceType)
        {
            // For a non-generic type, FullName is just the namespace plus the type name, with no
            // assembly information. This key therefore does not depend on the version of the
            // assembly that declares the interface.
            if (serviceType.FullName == "Mobile.Domain.Connection.ITradingConnectionDelayProvider")
                return CreateRegistrations(typeof (global::Mobile.Domain.Connection.TradingConnectionDelayProvider), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Connection.ITradingConnectionDelayProvider)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService`1[[Mobile.Domain.TrendBars.HistoricalTrendBarsPromiseResult, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Repositories.TrendBars.GetHistoricalTrendBarsQueueService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService<global::Mobile.Domain.TrendBars.HistoricalTrendBarsPromiseResult>)});
            // This is the same open interface as the previous branch with a different type
            // argument, so it is a separate key with its own implementation. The argument is
            // itself generic, which nests a second [[...]] block. Both the
            // Mobile.Infrastructure.Server identity and the Mobile.Domain identity must match
            // exactly.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService`1[[Mobile.Infrastructure.Server.ChartSource.ChartSourceWithLiveDataPromiseResult`1[[Mobile.Domain.TrendBars.TrendBar, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]], Mobile.Infrastructure.Server, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.ChartSource.RangeBars.GetHistoricalRangeBarsQueueService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.Repositories.TrendBars.IGetHistoricalDataQueueService<global::Mobile.Infrastructure.Server.ChartSource.ChartSourceWithLiveDataPromiseResult<global::Mobile.Domain.TrendBars.TrendBar>>)});
            // In every branch of these methods, the exposed-type array includes the very interface
            // whose name was matched, and for all but one branch it is the only entry.
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderMarkedFavoriteEventsObserver")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProviderMarkedFavoriteEventsObserver), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderMarkedFavoriteEventsObserver)});
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.Factories.IEditablePropertiesFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Kyc.Properties.Editable.Factories.EditablePropertiesFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Kyc.Properties.Editable.Factories.IEditablePropertiesFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotColorUIThreadValueSourceFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Panels.Title.CurrentBar.MarketSnapshotColorUIThreadValueSourceFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.Panels.Title.CurrentBar.IMarketSnapshotColorUIThreadValueSourceFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.IBlotterSizeFormatter")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.Blotter.BlotterSizeFormatter), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.Blotter.IBlotterSizeFormatter)});
            // Branches return on the first match, and every literal in this method is distinct.
            // Reordering them therefore changes only the number of comparisons: a request for this
            // last type reads FullName and compares eight times.
            if (serviceType.FullName == "Mobile.Views.Drawings.IEquidistantPriceChannelAdditionalLineRenderer")
                return CreateRegistrations(typeof (global::Mobile.Views.Drawings.EquidistantPriceChannelAdditionalLineRenderer), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Views.Drawings.IEquidistantPriceChannelAdditionalLineRenderer)});
            
            // This is reached when no literal matched, including when FullName is null, as it is
            // for a type built from unbound generic parameters.
            return EmptyArray;
        }
        
        /// <summary>
        /// Nine candidates are tested. The last two are per-owned registrations and the first seven
        /// are SingleInstance.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations165(Type serviceType)
        {
            // The key and the implementation live in different namespaces: the implementation's
            // namespace has a .Connection segment that the requested name lacks. Only the key
            // string decides the match, so the implementation's location has no effect on lookup.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.CId.GuiSettings.IGuiSettingsStorageUpdater")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Connection.CId.GuiSettings.GuiSettingsStorageUpdater), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.CId.GuiSettings.IGuiSettingsStorageUpdater)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.ICIdTokenAuthenticationResultFactory")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.CIdTokenAuthenticationResultFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.ICIdTokenAuthenticationResultFactory)});
            // A Mobile.Domain interface is paired with a Mobile.Infrastructure implementation. The
            // key is the interface's own full name, not the implementation's.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IMinimumFreeMarginForTutorialService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Tutorial.MinimumFreeMarginForTutorialService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Tutorial.IMinimumFreeMarginForTutorialService)});
            if (serviceType.FullName == "Mobile.Infrastructure.Account.ICidTraderAccountsPersistenceService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Account.CidTraderAccountsPersistenceService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Account.ICidTraderAccountsPersistenceService)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeTakeProfitSettingsService")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Services.QuickTrade.QuickTradeTakeProfitSettingsService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Services.QuickTrade.IQuickTradeTakeProfitSettingsService)});
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.IKycProfilePostponedSaveService")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Kyc.KycProfilePostponedSaveService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Kyc.IKycProfilePostponedSaveService)});
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IOrderTriggerMethodViewModelsFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Controls.Protections.OrderTriggerMethodViewModelsFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Controls.Protections.IOrderTriggerMethodViewModelsFactory)});
            // This is the first SingleInstancePerOwned entry in this method, and it is paired with
            // Owned.Self. Across these methods that kind never appears with Owned.None, and
            // SingleInstance never appears with Owned.Self. Changing only one of the two arguments
            // would create a pairing used nowhere here.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.IUIThreadIndicatorInstanceRepository")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Panels.Indicators.UIThreadIndicatorInstanceRepository), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Chart.Panels.Indicators.IUIThreadIndicatorInstanceRepository)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Controllers.IAutoScrollController")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Controllers.AutoScrollController), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Chart.Controllers.IAutoScrollController)});
            
            // Misses fall through to the same EmptyArray member that every method in this group
            // returns.
            return EmptyArray;
        }
        
        /// <summary>
        /// Nine candidates are tested. Seven use SingleInstance with Owned.None and two are
        /// per-owned view-model sources.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations166(Type serviceType)
        {
            // The string literal and the typeof in the exposed array name the same interface and
            // must change together. If only the typeof is updated after a rename or move, the code
            // still compiles, but the literal no longer matches and requests return EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Connection.IReconnectionDelayProvider")
                return CreateRegistrations(typeof (global::Mobile.Domain.Connection.ReconnectionDelayProvider), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Connection.IReconnectionDelayProvider)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTranslator")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthQuoteTranslator), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTranslator)});
            // The interface sits under Mobile.Domain.Tutorial.StateMachine and the implementation
            // under Mobile.Infrastructure.Tutorial.StateMachine. Moving the implementation touches
            // only its typeof, not the condition.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.ITutorialStateFactory")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStateFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Tutorial.StateMachine.ITutorialStateFactory)});
            if (serviceType.FullName == "Mobile.Infrastructure.Chart.IChartSerializationService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Chart.ChartSerializationService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Chart.IChartSerializationService)});
            if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IDefaultWorkspaceCreatorService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Chart.Workspace.DefaultWorkspaceCreatorService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Chart.Workspaces.IDefaultWorkspaceCreatorService)});
            if (serviceType.FullName == "Mobile.Domain.Account.IDefaultCurrencyDetectingServiceForDemoAccount")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Account.DefaultCurrencyDetectingServiceForDemoAccount), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Account.IDefaultCurrencyDetectingServiceForDemoAccount)});
            // This is a per-owned view-model option, registered as SingleInstancePerOwned with
            // Owned.Self like every ViewModels entry in these methods that uses that kind.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartIndicatorTitlesOptionViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Options.ChartIndicatorTitlesOptionViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Chart.Options.IChartIndicatorTitlesOptionViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.UISizeKindValueSource), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource)});
            // A comparer uses the SingleInstance and Owned.None pairing even though it sits among
            // the ViewModels names. The layer of the namespace does not decide the InstanceKind.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.ICopyAccountSelectorItemViewModelComparer")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.CopyAccountSelectorItemViewModelComparer), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.ICopyAccountSelectorItemViewModelComparer)});
            
            // This is the result for any type not named in this method's seven... nine branches.
            return EmptyArray;
        }
        
        /// <summary>
        /// Seven candidates are tested. The first is the only branch in these methods whose exposed
        /// array holds more than one type.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations167(Type serviceType)
        {
            // The requested name is IUpgradeToProtobufHandshakeGenerator, while the array lists
            // IServerUpgradeToProtobufHandshakeGenerator first and then the requested interface.
            // No condition in these methods tests the IServer name, so a request for that name
            // does not reach this branch here. Adding or removing an exposed type means editing
            // the array, not the condition.
            if (serviceType.FullName == "Mobile.Connection.Handlers.Outbound.Handshake.IUpgradeToProtobufHandshakeGenerator")
                return CreateRegistrations(typeof (global::Mobile.Connection.Handlers.Outbound.Handshake.ServerUpgradeToProtobufHandshakeGenerator), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Connection.Handlers.Outbound.Handshake.IServerUpgradeToProtobufHandshakeGenerator), typeof (global::Mobile.Connection.Handlers.Outbound.Handshake.IUpgradeToProtobufHandshakeGenerator)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ServerVersion.IServerVersionService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.ServerVersion.ServerVersionService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.ServerVersion.IServerVersionService)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ITriangleParametersFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.TriangleParametersFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.ITriangleParametersFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITrianglePlacementStrategy")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.TrianglePlacementStrategy), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.ITrianglePlacementStrategy)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.IModifyPositionDetailsTabViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionDetailsTabViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.IModifyPositionDetailsTabViewModelFactory)});
            // A command type takes the per-owned pairing, SingleInstancePerOwned with Owned.Self,
            // the same as the list view model in the next branch.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICollectGarbageCommand")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.CollectGarbageCommand), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ICollectGarbageCommand)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategyProvidersTabSearchViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.StrategyProvidersTabSearchViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategyProvidersTabSearchViewModel)});
            
            // This is reached when none of the seven names above matched.
            return EmptyArray;
        }
        
        /// <summary>
        /// Five candidates are tested. Only the expected-margin value source is per-owned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations168(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Promises.ICancellationTokenSourceFactory")
                return CreateRegistrations(typeof (global::Mobile.Domain.Promises.CancellationTokenSourceFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Promises.ICancellationTokenSourceFactory)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ICIdLogoutService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Connection.CId.CIdLogoutService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Server.Connection.CId.ICIdLogoutService)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderStopLossViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.MarketOrderStopLossViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder.IMarketOrderStopLossViewModelFactory)});
            // This is the longest name in this method. Because the condition compares whole
            // strings, a typo anywhere in the namespace chain does not fail at compile time; it
            // sends this type to EmptyArray instead.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSource")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.TradeSideAwareExpectedMarginDescriptionValueSource), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ITradeSideAwareExpectedMarginDescriptionValueSource)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionActionViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.Blotter.Items.Trade.PositionActionViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IPositionActionViewModelFactory)});
            
            // This is the shared miss result for this method.
            return EmptyArray;
        }
        
        /// <summary>
        /// Only three candidates are tested, the fewest in this group. The branch count differs
        /// between methods, and none of the code here relies on equal counts.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations169(Type serviceType)
        {
            // Both the interface and the implementation live under Mobile.Domain.Exchangers,
            // unlike the Domain-interface and Infrastructure-implementation pairs elsewhere.
            if (serviceType.FullName == "Mobile.Domain.Exchangers.IDepositDeferExchangerWrapperFactory")
                return CreateRegistrations(typeof (global::Mobile.Domain.Exchangers.DepositDeferExchangerWrapperFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Exchangers.IDepositDeferExchangerWrapperFactory)});
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementService")
                return CreateRegistrations(typeof (global::Mobile.Domain.Copy.Followers.FundsManagement.FollowerFundsManagementService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementService)});
            // This is the method's one per-owned entry, a menu item view model using Owned.Self.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Chat.IChatMenuItemViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.Menu.Items.Chat.ChatMenuItemViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.Menu.Items.Chat.IChatMenuItemViewModel)});
            
            // This is reached for any type other than the three above.
            return EmptyArray;
        }
        
        /// <summary>
        /// Nine candidates are tested, including two concrete view models registered under their
        /// own class names.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations170(Type serviceType)
        {
            // A Domain interface resolves to an implementation in
            // Mobile.Infrastructure.Server.Repositories.MarketDepth, three layers away from its
            // own namespace.
            if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.IMarketDepthSubscriptionManager")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Server.Repositories.MarketDepth.MarketDepthSubscriptionManager), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Symbols.MarketDepth.IMarketDepthSubscriptionManager)});
            if (serviceType.FullName == "Mobile.Infrastructure.Services.ISendFirebaseEventOnUrlChangedMainThreadService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Services.SendFirebaseEventOnUrlChangedMainThreadService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Services.ISendFirebaseEventOnUrlChangedMainThreadService)});
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IFilteredStrategyProviderRepository")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategyProviderRepository), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Copy.StrategyProviders.IFilteredStrategyProviderRepository)});
            // This is a concrete class, not an interface. The matched name, the implementation
            // type and the single exposed type are all the same class.
            if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.OAuthWebViewSignInViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.CId.WebView.OAuthWebViewSignInViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.CId.WebView.OAuthWebViewSignInViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IChartSymbolSelectorViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Panels.ChartSymbolSelectorViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.Panels.IChartSymbolSelectorViewModelFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IIndicatorCollectionViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.IndicatorList.IndicatorCollectionViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.IndicatorList.IIndicatorCollectionViewModelFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModelValidator")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModelValidator), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModelValidator)});
            // This is the second self-registration in this method. As with the sign-in view model,
            // renaming the class updates the typeof references through normal compilation, but the
            // string literal has to be edited by hand.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases.TradingCentralSymbolAliasesViewModel)});
            // This is a per-owned entry keyed on an interface, which contrasts with the two
            // self-registered classes above.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Current.ICurrentCIdDetailsViewModel")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Accounts.Current.CurrentCIdDetailsViewModel), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Accounts.Current.ICurrentCIdDetailsViewModel)});
            
            // This is the miss result for all nine comparisons.
            return EmptyArray;
        }
        
        /// <summary>
        /// Five candidates are tested. One is per-owned: the toolbar item.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations171(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Drawings.ILastEditedDrawingParametersProvider")
                return CreateRegistrations(typeof (global::Mobile.Domain.Drawings.LastEditedDrawingParametersProvider), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Domain.Drawings.ILastEditedDrawingParametersProvider)});
            // This is a Mobile.Connection interface resolved through the same name comparison as
            // the ViewModels and Views entries. This key depends only on namespace and type name.
            if (serviceType.FullName == "Mobile.Connection.Http.ILocalHostChecker")
                return CreateRegistrations(typeof (global::Mobile.Connection.Http.LocalHostChecker), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Connection.Http.ILocalHostChecker)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.ILastShownAppPersistenceService")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Services.Navigation.LastShownAppPersistenceService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Services.Navigation.ILastShownAppPersistenceService)});
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.ISymbolHistoryTabViewModelMenuToolbarItem")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.SymbolHistoryTabViewModelMenuToolbarItem), InstanceKind.SingleInstancePerOwned, Owned.Self, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.ISymbolHistoryTabViewModelMenuToolbarItem)});
            // This view-layer renderer uses SingleInstance with Owned.None, matching the other
            // Mobile.Views entry in these methods.
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IArcShapeRenderer")
                return CreateRegistrations(typeof (global::Mobile.Views.Drawings.ShapeRenderers.ArcShapeRenderer), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Views.Drawings.ShapeRenderers.IArcShapeRenderer)});
            
            // This is the method's result when no name matched.
            return EmptyArray;
        }
        
        /// <summary>
        /// Five candidates are tested, and all of them are SingleInstance with Owned.None.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations172(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Maintenance.IMaintenanceReconnectionService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Maintenance.MaintenanceReconnectionService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Maintenance.IMaintenanceReconnectionService)});
            if (serviceType.FullName == "Mobile.Infrastructure.Automate.AlgoFileProcessing.IGZipService")
                return CreateRegistrations(typeof (global::Mobile.Infrastructure.Automate.AlgoFileProcessing.GZipService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.Infrastructure.Automate.AlgoFileProcessing.IGZipService)});
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.Orders.IShiftedQuoteValueSourceFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.ValueSources.Orders.ShiftedQuoteValueSourceFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.ValueSources.Orders.IShiftedQuoteValueSourceFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelCreateRenderingModelService")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.EquidistantPriceChannelCreateRenderingModelService), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelCreateRenderingModelService)});
            // This is the last branch of the group. A type named nowhere in this method reaches
            // the final return only after all five comparisons.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderStopLossViewModelFactory")
                return CreateRegistrations(typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.ModifyOrderStopLossViewModelFactory), InstanceKind.SingleInstance, Owned.None, new Type[] {typeof (global::Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderStopLossViewModelFactory)});
            
            // This is the miss result for this method and the last exit in the group.
            return EmptyArray;
        }
    }
}
