/*
 * Each GetRegistrations method takes a requested service type and compares its full name against a
 * fixed set of strings, one after another. On the first match it returns the result of
 * CreateRegistrations, built from one implementation type, a lifetime kind, an ownership flag and
 * the service types that implementation is exposed under. A name that matches nothing falls
 * through to EmptyArray, so a miss gives an empty array rather than null. The methods are static,
 * share no mutable state and depend only on their argument. In all ten methods every Singleton
 * entry is paired with Owned.No and every other lifetime kind with Owned.Yes.
 */
namespace Mobile.Infrastructure.Container
{
    using System;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Registry;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Bucket 355 tests four names in order and returns on the first equal one. For example, a
        /// request for the indicator-registry interface fails the first two tests, matches the
        /// third and returns IndicatorRegistry as a Singleton with Owned.No, so the fourth test
        /// never runs. Matching compares the string Type.FullName, not Type identity, so a null
        /// serviceType throws NullReferenceException at the first test. A type whose FullName is
        /// null, such as a generic parameter, only yields false comparisons and ends at EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations355(Type serviceType)
        {
            // The literal must equal FullName exactly, with its namespace. Renaming or moving the
            // interface without editing this string still compiles, but the lookup then falls
            // through to EmptyArray.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Converting.IRepositoryItemsConverterFactory")
                {
                    return CreateRegistrations(typeof(Mobile.Domain.Repositories.Collections.Converting.RepositoryItemsConverterFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Repositories.Collections.Converting.IRepositoryItemsConverterFactory)} );
                }
            // The test matches only the cached-account interface, yet the registration below
            // exposes the implementation under both the linked and the cached repository
            // interfaces. The implementation sits in the server connection namespace, not beside
            // these domain interfaces.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.ILoginableCachedAccountRepository")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.LoginableLinkedAccountRepository),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Repositories.Account.ILoginableLinkedAccountRepository),typeof(Mobile.Domain.Repositories.Account.ILoginableCachedAccountRepository)} );
                }
            if (serviceType.FullName == "Mobile.AlgoModel.Metadata.IIndicatorRegistry")
                {
                    return CreateRegistrations(typeof(Mobile.AlgoModel.Metadata.IndicatorRegistry),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.AlgoModel.Metadata.IIndicatorRegistry)} );
                }
            // A plain singleton entry: one interface, one implementation in the same namespace,
            // Owned.No, as with the converter factory and indicator registry above.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.BalanceLine.IBalanceLineStateManager")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Controls.BalanceLine.BalanceLineStateManager),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Controls.BalanceLine.IBalanceLineStateManager)} );
                }
            // Reached only when none of the four names matched. The shared EmptyArray is returned
            // instead of null, so a caller sees "nothing registered in this bucket" as zero
            // results and needs no null check.
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 356 holds four entries. The first three are singletons with Owned.No. The last is
        /// the only PerDependency entry in these ten methods and carries Owned.Yes. Because the
        /// tests are independent string comparisons with distinct names, their order changes
        /// nothing today. If the same name were ever added twice, only its first occurrence would
        /// be returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations356(Type serviceType)
        {
            // The protobuf deserializer interface and its implementation share the Blotter
            // translators namespace and are registered as a single shared Singleton, not owned.
            if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoDeserializer")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.ProtoDeserializer),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Blotter.Translators.IProtoDeserializer)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IPanelsCollectionViewModelFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PanelsCollectionViewModelFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Chart.IPanelsCollectionViewModelFactory)} );
                }
            // This factory lives in the UIThreadDrawings namespace but is registered as a
            // Singleton with Owned.No, like the other factories in this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IDrawingSynchronizationServiceFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.DrawingSynchronizationServiceFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.IDrawingSynchronizationServiceFactory)} );
                }
            // One per dependency as its Export: each history menu disposes its own items.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IHistoryShareToolbarItemViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.HistoryShareToolbarItemViewModel),InstanceKind.PerDependency,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IHistoryShareToolbarItemViewModel)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 357 holds seven entries. Three are singletons: the position details service, the
        /// watchlist equaler and the workspace removal service. Four use SingleInstancePerContext,
        /// and each of those is paired with Owned.Yes. Keep that pairing when adding or changing an
        /// entry.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations357(Type serviceType)
        {
            // The domain interface is matched here but implemented in the server deals namespace,
            // so the requested and returned types come from different layers.
            if (serviceType.FullName == "Mobile.Domain.Deals.IPositionDetailsService")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Deals.PositionDetailsService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Deals.IPositionDetailsService)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistsEqualer")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistsEqualer),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistsEqualer)} );
                }
            // Registered with SingleInstancePerContext and Owned.Yes, unlike the singletons around
            // it. Switching this kind to Singleton without also switching Owned to No would break
            // the pairing every entry in these methods follows.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositsUrlValueSource")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.FundsManagement.EmbeddedDeposit.DepositsUrlValueSource),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositsUrlValueSource)} );
                }
            if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IRemoveChartWorkspaceService")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.RemoveChartWorkspaceService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Chart.Workspaces.IRemoveChartWorkspaceService)} );
                }
            // The interface name and the implementation name differ only by the leading I. The
            // whole namespace path must match character for character, including the PendingOrders
            // and EntryPrice segments.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.IOrderEntryPriceValidatableValueSource")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.OrderEntryPriceValidatableValueSource),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.IOrderEntryPriceValidatableValueSource)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPositionToolsPanelViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartPositionToolsPanelViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartPositionToolsPanelViewModel)} );
                }
            // A history deal-details card component, registered per context and owned, like the
            // tools panel view model just above.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price.IEntryPriceNotification")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price.EntryPriceNotification),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price.IEntryPriceNotification)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 358 holds five entries. The last one is the only entry in this bucket that lists
        /// a concrete class among its exposed types.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations358(Type serviceType)
        {
            // The fan-levels singleton follows the same pattern as the arc-levels singleton in
            // bucket 359: a domain interface with an implementation in the same namespace.
            if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciFan.Levels.ILastEditedFibonacciFanLevels")
                {
                    return CreateRegistrations(typeof(Mobile.Domain.Drawings.FibonacciFan.Levels.LastEditedFibonacciFanLevels),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Drawings.FibonacciFan.Levels.ILastEditedFibonacciFanLevels)} );
                }
            // The copy-strategy loader factory interface comes from the domain copy namespace,
            // while its implementation lives under server repositories.
            if (serviceType.FullName == "Mobile.Domain.Copy.Positions.ICopyStrategyProviderPositionLoaderFactory")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Copy.Positions.CopyStrategyProviderPositionLoaderFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Copy.Positions.ICopyStrategyProviderPositionLoaderFactory)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.IChatDeepLinkParser")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.ChatDeepLinkParser),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.IChatDeepLinkParser)} );
                }
            // The name matched here is the UI-thread price line factory interface. This entry is
            // registered as a Singleton with Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Lines.PriceLine.IUIThreadPriceLineViewModelFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Lines.PriceLine.UIThreadPriceLineViewModelFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Chart.Panels.Lines.PriceLine.IUIThreadPriceLineViewModelFactory)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel")
                {
                    // The exposed-type array names SymbolPositionsTabViewModel itself as well as
                    // its interface, but the test above checks only the interface name. A request
                    // whose FullName is the concrete class therefore does not match here and falls
                    // through to EmptyArray.
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Positions.ISymbolPositionsTabViewModel),typeof(Mobile.ViewModels.Apps.TradeApp.Positions.SymbolPositionsTabViewModel)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 359 holds four singleton entries, all with Owned.No. The last one exposes its
        /// implementation under two interfaces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations359(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.Calculations.IPriceDeviationCalculationService")
                {
                    return CreateRegistrations(typeof(Mobile.Domain.Trade.Calculations.PriceDeviationCalculationService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Trade.Calculations.IPriceDeviationCalculationService)} );
                }
            if (serviceType.FullName == "Mobile.Domain.Drawings.FibonacciArc.Levels.ILastEditedFibonacciArcLevels")
                {
                    return CreateRegistrations(typeof(Mobile.Domain.Drawings.FibonacciArc.Levels.LastEditedFibonacciArcLevels),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Drawings.FibonacciArc.Levels.ILastEditedFibonacciArcLevels)} );
                }
            // The close-position command factory interface is a domain type, but the
            // implementation sits in the server trading Delete namespace.
            if (serviceType.FullName == "Mobile.Domain.Trading.IClosePositionCommandFactory")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Trading.Delete.ClosePositionCommandFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Trading.IClosePositionCommandFactory)} );
                }
            // The test matches the updater interface. The chat attachment status service it
            // returns is exposed as both the status provider and the status updater, and its class
            // name matches neither interface name.
            if (serviceType.FullName == "Mobile.Domain.Chat.Attachments.IChatAttachmentStatusUpdater")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ChatAttachmentStatusService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Chat.Attachments.IChatAttachmentStatusProvider),typeof(Mobile.Domain.Chat.Attachments.IChatAttachmentStatusUpdater)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 360 holds three entries. The middle one is per context and owned; the other two
        /// are singletons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations360(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.IWorkspaceSymbolsLoader")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Symbols.WorkspaceSymbolsLoader),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Symbols.IWorkspaceSymbolsLoader)} );
                }
            // The general domain popup-notification interface resolves to a trading-specific
            // implementation. That implementation is exposed under three types: the trade-command
            // notification, the two-state popup notification and the domain popup notification
            // matched here. It is registered per context with Owned.Yes.
            if (serviceType.FullName == "Mobile.Domain.PopupNotifications.IPopupNotification")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.TradeCommandPopupNotification),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.ITradeCommandNotification),typeof(Mobile.ViewModels.Notifications.ITwoStatePopupNotification),typeof(Mobile.Domain.PopupNotifications.IPopupNotification)} );
                }
            // The triangle pixel-coordinate service is a Singleton with Owned.No, and its
            // interface and implementation share one namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.IGetPixelCoordinatesForTriangleService")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.GetPixelCoordinatesForTriangleService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle.IGetPixelCoordinatesForTriangleService)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 361 holds seven entries: five singletons and two per-context owned components,
        /// the tutorial state and the scroll-to-default view model.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations361(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTypeProvider")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthQuoteTypeProvider),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthQuoteTypeProvider)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IMaximumVolumeQuestionTranslator")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.MaximumVolumeQuestionTranslator),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IMaximumVolumeQuestionTranslator)} );
                }
            // A tutorial state machine state, registered with SingleInstancePerContext and
            // Owned.Yes. This sets it apart from the singleton translators, instrumentation
            // service and repository in the same bucket.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITransitionFromChooseCurrencyTutorialState")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TransitionFromChooseCurrencyTutorialState),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITransitionFromChooseCurrencyTutorialState)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Instrumentation.IStartupMeasuresPostProcessingService")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Instrumentation.StartupMeasuresPostProcessingService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Instrumentation.IStartupMeasuresPostProcessingService)} );
                }
            // The unread chat message repository is a domain interface with an implementation
            // under Infrastructure.CId.Chat, registered as a Singleton.
            if (serviceType.FullName == "Mobile.Domain.Chat.IUnreadChatMessageRepository")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.UnreadChatMessageRepository),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Chat.IUnreadChatMessageRepository)} );
                }
            // Both the interface name and the class name end in IfNeeded. The literal must keep
            // that suffix exactly for the comparison to succeed.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IAddParametersToUrlServiceIfNeeded")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.AddParametersToUrlServiceIfNeeded),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Services.Navigation.IAddParametersToUrlServiceIfNeeded)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.IScrollToDefaultPositionViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.ScrollToDefaultPositionViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Chart.Panels.IScrollToDefaultPositionViewModel)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 362 holds seven entries. Five are singletons; the response publisher and the
        /// follower details tabs provider are per context and owned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations362(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.TradingSessions.ITradingSessionsService")
                {
                    return CreateRegistrations(typeof(Mobile.Domain.Symbols.TradingSessions.TradingSessionsService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.Symbols.TradingSessions.ITradingSessionsService)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.CreateAccount.ILiveAccountTraderAccessRightsProvider")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.CreateAccount.LiveAccountTraderAccessRightsProvider),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Server.CreateAccount.ILiveAccountTraderAccessRightsProvider)} );
                }
            // The response-publisher interface is in Mobile.Connection.Connection while the
            // implementation is in Mobile.Infrastructure.Connection. It is registered per context
            // with Owned.Yes rather than as a shared singleton.
            if (serviceType.FullName == "Mobile.Connection.Connection.IResponsePublisher")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.ResponsePublisher),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.Connection.Connection.IResponsePublisher)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Services.Files.AttachmentHandlers.IAttachmentValidationService")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Services.Files.AttachmentHandlers.AttachmentValidationService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Services.Files.AttachmentHandlers.IAttachmentValidationService)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedPriceValueSourceFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.EstimatedPriceValueSourceFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Protections.IEstimatedPriceValueSourceFactory)} );
                }
            // The modify-order entry price factory is a Singleton with Owned.No, like the
            // estimated price value source factory just above.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderEntryPriceViewModelFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.ModifyOrderEntryPriceViewModelFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories.IModifyOrderEntryPriceViewModelFactory)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.IFollowerDetailsTabsProvider")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.FollowerDetailsTabsProvider),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.IFollowerDetailsTabsProvider)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 363 holds seven entries. Three of them match a concrete class name instead of an
        /// interface: the deactivated page, the find-and-add tree and the hidden email page view
        /// models. For these, the concrete class appears in the exposed-type array next to its
        /// interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations363(Type serviceType)
        {
            // The pipeline factory's interface and implementation share the PipelineFactories
            // namespace, and the factory is registered as a Singleton.
            if (serviceType.FullName == "Mobile.Connection.Connection.PipelineFactories.ICIdPipelineFactory")
                {
                    return CreateRegistrations(typeof(Mobile.Connection.Connection.PipelineFactories.CIdPipelineFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Connection.Connection.PipelineFactories.ICIdPipelineFactory)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryTranslator")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Geo.GeoIpCountryTranslator),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Server.Connection.CId.Geo.IGeoIpCountryTranslator)} );
                }
            // The test checks the class PlatformDeactivatedViewModel, not its interface. A request
            // made with the interface type has a different FullName and does not match this test.
            if (serviceType.FullName == "Mobile.ViewModels.PlatformDeactivatedPage.PlatformDeactivatedViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.PlatformDeactivatedPage.PlatformDeactivatedViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.PlatformDeactivatedPage.IPlatformDeactivatedViewModel),typeof(Mobile.ViewModels.PlatformDeactivatedPage.PlatformDeactivatedViewModel)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSourceFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.MainThreadPositionMinMaxValueSourceFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.Chart.Services.IMainThreadPositionMinMaxValueSourceFactory)} );
                }
            // A per-context, owned view model for the create-order symbol status message, matched
            // by its interface name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ISymbolStatusMessageForCreateOrderViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.SymbolStatusMessageForCreateOrderViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ISymbolStatusMessageForCreateOrderViewModel)} );
                }
            // Like the deactivated page, this entry matches the concrete class name and lists both
            // interface and class as exposed types. It is the only Transient entry in these ten
            // methods.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel")
                {
                    // Transient as under the interface: the back stack disposes the screen it closes.
                    return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel),InstanceKind.Transient,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel),typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.FindAndAddSymbolTreeViewModel)} );
                }
            // The third concrete-name match in this bucket. Per context and owned, exposed as both
            // its interface and its class.
            if (serviceType.FullName == "Mobile.ViewModels.AppleHiddenEmailPage.AppleHiddenEmailPageViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.AppleHiddenEmailPage.AppleHiddenEmailPageViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.AppleHiddenEmailPage.IAppleHiddenEmailPageViewModel),typeof(Mobile.ViewModels.AppleHiddenEmailPage.AppleHiddenEmailPageViewModel)} );
                }
            return EmptyArray;
        }
        /// <summary>
        /// Bucket 364 holds eight entries, the most of any method here. The last is written in a
        /// different call form from every other entry in these methods.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations364(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Connection.Serialization.IProtoMessageSerializer")
                {
                    return CreateRegistrations(typeof(Mobile.Connection.Serialization.ProtoMessageSerializer),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Connection.Serialization.IProtoMessageSerializer)} );
                }
            if (serviceType.FullName == "Mobile.Infrastructure.Persistence.Translators.IStorageTranslator")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.Translators.StorageTranslator),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Infrastructure.Persistence.Translators.IStorageTranslator)} );
                }
            // The last-logged-user persistence service implements a domain user interface but
            // lives in the server persisting-mechanism namespace, registered as a Singleton.
            if (serviceType.FullName == "Mobile.Domain.User.ILastLoggedUserPersistenceService")
                {
                    return CreateRegistrations(typeof(Mobile.Infrastructure.Server.PersistingMechanism.Users.LastLoggedUserPersistenceService),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.Domain.User.ILastLoggedUserPersistenceService)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.ValueSources.IUserOffsetTimeValueSourceFactory")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.UserOffsetTimeValueSourceFactory),InstanceKind.Singleton,Owned.No,new Type[]{typeof(Mobile.ViewModels.ValueSources.IUserOffsetTimeValueSourceFactory)} );
                }
            // The base properties provider for symbol info is per context and owned, unlike the
            // value source factory singleton before it.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Base.IBasePropertiesProvider")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.Providers.Base.BasePropertiesProvider),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Symbols.Info.Providers.Base.IBasePropertiesProvider)} );
                }
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentViewModelCollection")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.KycProfileDocumentViewModelCollection),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Kyc.Sections.Final.IKycProfileDocumentViewModelCollection)} );
                }
            // The action bar view model is registered per context with Owned.Yes, the same pairing
            // as the KYC document collection above.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionBar.IActionBarViewModel")
                {
                    return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ActionBar.ActionBarViewModel),InstanceKind.SingleInstancePerContext,Owned.Yes,new Type[]{typeof(Mobile.ViewModels.Controls.ActionBar.IActionBarViewModel)} );
                }
            // This if has no braces, so it governs only the single return that follows. Any
            // statement added under it must be wrapped in braces to stay conditional.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Unknown.IUnknownBlotterItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Unknown.UnknownBlotterItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Unknown.IUnknownBlotterItemViewModel));
            // The bucket's final fallback. Any name not among the eight above returns the empty
            // array rather than throwing.
            return EmptyArray;
        }
    }
}
