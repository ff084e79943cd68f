/*
 * Maps a requested service type to the registrations that build it, through one private static
 * lookup per numbered bucket of this partial class. Each lookup compares serviceType.FullName with
 * string literals in turn. On the first exact match it passes CreateRegistrations the
 * implementation type, an InstanceKind, an Owned value and one or more service types; when nothing
 * matches it returns the shared EmptyArray. The lookups read only their argument and static
 * members, share no state and may be called in any order. The keys are plain strings, so a renamed
 * or moved interface still compiles here but stops matching until its literal carries the new full
 * name.
 */
namespace Mobile.Infrastructure.Container {
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations {
        /// <summary>
        /// Five keys, all distinct, so at most one branch can match and their order changes only
        /// how many comparisons run, not the result. Example: a request for
        /// IQuestionnaireSectionViewModel fails the first two comparisons and returns from the
        /// third with the DependencyLifetime / Periodically registration built on
        /// QuestionnaireSectionViewModel. Any other name runs all five comparisons and ends at
        /// EmptyArray.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations89(System.Type serviceType) {
            // The string == operator compares ordinally and case-sensitively, so the key must
            // match the runtime FullName exactly. A Type whose FullName is null, such as a generic
            // type parameter, compares unequal to every literal in this file and gets EmptyArray.
            if (serviceType.FullName=="Mobile.Domain.CId.ProfileManagement.IKycProfile") {
                // FixedThreadPool comes with Owned.OnlyOnce here, as it does in every
                // FixedThreadPool entry of this file. The only trailing service type is the same
                // interface the key names.
                return CreateRegistrations(typeof(Mobile.Domain.CId.ProfileManagement.KycProfileProvider), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Domain.CId.ProfileManagement.IKycProfile));
            }
            if (serviceType.FullName=="Mobile.Infrastructure.Server.Connection.CId.GuiSettings.ICrossBrokerGuiSettingsApplyService") {
                // Interface and implementation share one namespace, so moving that namespace means
                // editing the literal as well as both typeof operands.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.GuiSettings.CrossBrokerGuiSettingsApplyService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.Connection.CId.GuiSettings.ICrossBrokerGuiSettingsApplyService));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Kyc.Sections.Questionnaire.IQuestionnaireSectionViewModel") {
                // DependencyLifetime is paired with Owned.Periodically here and in every other
                // DependencyLifetime entry below. A change to one of these pairs would make it the
                // only entry in this file that differs.
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Questionnaire.QuestionnaireSectionViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Kyc.Sections.Questionnaire.IQuestionnaireSectionViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.Invite.InviteLink.ISponsorProductsViewModel") {
                // Unlike most entries, this one passes the concrete view model as a second service
                // type after the interface. The match above still checks only the interface name,
                // so a request for the concrete class is not answered by this branch. One per
                // screen: its Export shares it per owner, and resolved from the root that was one
                // for the app, which came back disposed from the back stack.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteLink.SponsorProductsViewModel), Core.Container.Attributes.InstanceKind.PerResolve, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.Invite.InviteLink.ISponsorProductsViewModel), typeof(Mobile.ViewModels.Apps.Invite.InviteLink.SponsorProductsViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementNotificationFactory") {
                // The last key of this bucket; after it only the EmptyArray fallback remains.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.FundsManagementNotificationFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Apps.FundsManagementApp.Notification.IFundsManagementNotificationFactory));
            }
            // Reached only when none of the five names matched. Returning EmptyArray lets a miss
            // read as an empty set of registrations instead of a null the caller would have to
            // test.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Single-key bucket: a request for ISizePersistenceServiceFactory gets its factory
        /// registration, and every other name falls through to EmptyArray after one comparison.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations90(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ISizePersistenceServiceFactory") {
                // FixedThreadPool / OnlyOnce, with the factory interface as the sole service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.SizePersistenceServiceFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ISizePersistenceServiceFactory));
            }
            // Any name other than the one above returns the shared empty array.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Seven keys spanning connection, translation, quick-trade settings and chart services.
        /// All are FixedThreadPool / OnlyOnce except the quick-trade market range view model, which
        /// is Transient / Yes.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations91(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Infrastructure.Server.Managers.CidStateMachine.ICidConnectionStateMachine") {
                // The state machine is keyed by its interface only; a request naming
                // CidConnectionStateMachine itself is not matched by any branch of this bucket.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Managers.CidStateMachine.CidConnectionStateMachine), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.Managers.CidStateMachine.ICidConnectionStateMachine));
            }
            if (serviceType.FullName=="Mobile.Infrastructure.Translators.IFollowerSingleTranslator") {
                // Implementation and interface sit together in the Translators namespace.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Translators.FollowerSingleTranslator), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Translators.IFollowerSingleTranslator));
            }
            // The one Transient entry of this bucket; unlike its neighbours it is paired with
            // Owned.Yes rather than OnlyOnce.
            if (serviceType.FullName=="Mobile.ViewModels.Settings.QuickTrade.IQuickTradeMarketRangeViewModel") {
                // Transient as its Export: each quick-trade tab makes and disposes its own.
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.QuickTrade.QuickTradeMarketRangeViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Settings.QuickTrade.IQuickTradeMarketRangeViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Trades.IPositionEntryPriceViewModelFactory") {
                // Chart trade factory: FixedThreadPool / OnlyOnce with the interface as the only
                // service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PositionEntryPriceViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Trades.IPositionEntryPriceViewModelFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Trades.IProtectionViewModelStateCalculator") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.ProtectionViewModelStateCalculator), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Trades.IProtectionViewModelStateCalculator));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IHorizontalLineMessageStrategy") {
                // The key holds the full nested namespace path, so moving the strategy interface
                // between drawing subfolders requires updating this literal.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.HorizontalLineMessageStrategy), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IHorizontalLineMessageStrategy));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateTwoPointsRenderingModelService") {
                // Last key of the bucket; a miss after it returns EmptyArray.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.DuplicateTwoPointsRenderingModelService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.IDuplicateTwoPointsRenderingModelService));
            }
            // Returned for any of the seven names that did not match.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Six keys with three distinct InstanceKind / Owned pairs: FixedThreadPool / OnlyOnce,
        /// Transient / Yes and DependencyLifetime / Periodically, plus one FactoryImplicit / Yes
        /// entry written in a different style.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations92(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Domain.Drawings.ILastEditedTextDrawingParametersProvider") {
                // Domain-layer interface with its implementation in the same Domain namespace.
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.LastEditedTextDrawingParametersProvider), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Domain.Drawings.ILastEditedTextDrawingParametersProvider));
            }
            if (serviceType.FullName=="Mobile.Domain.Connection.IDelayedInitializationProvider") {
                // The key names the Domain-layer interface while the implementation lives in
                // Mobile.Infrastructure.Connection, so the literal follows the interface, not the
                // class, if either one moves.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.DelayedInitializationProvider), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Domain.Connection.IDelayedInitializationProvider));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ITradingCentralTargetActionSheetContentViewModelFactory") {
                // Long nested key; any change to the TradingCentral chart-sheet namespace must be
                // mirrored character for character here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.TradingCentralTargetActionSheetContentViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ITradingCentralTargetActionSheetContentViewModelFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.CopyApp.Positions.Details.CIdPositionDetailsPageViewModel") {
                // This class is both the key and the implementation, with no interface in between,
                // so a request must name the class itself. Transient: the back stack disposes the
                // screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Positions.Details.CIdPositionDetailsPageViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Positions.Details.CIdPositionDetailsPageViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentBrokersFilter") {
                // DependencyLifetime / Periodically, keyed only by the filter interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.SelectInvestmentBrokersFilter), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentBrokersFilter));
            }
            // Braceless and written with global:: qualifiers, this branch behaves like the braced
            // ones, since global:: only makes each name resolve from the root namespace. Its
            // FactoryImplicit kind is paired with Owned.Yes, the same pairing the copy blotter
            // item uses in GetRegistrations97.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IMarketOrderFilledItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.MarketOrderFilledItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IMarketOrderFilledItemViewModel));
            // Reached when none of the six names matched.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Four keys: three FixedThreadPool / OnlyOnce services and one DependencyLifetime /
        /// Periodically view model for unrealized profit and loss.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations93(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Domain.Async.ISingularAsyncOperationFactory") {
                // The async operation factory is keyed by its Domain interface, and its
                // implementation is in the same namespace.
                return CreateRegistrations(typeof(Mobile.Domain.Async.SingularAsyncOperationFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Domain.Async.ISingularAsyncOperationFactory));
            }
            if (serviceType.FullName=="Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IKycStorage") {
                // The KYC storage is keyed by its interface; the concrete KycStorage name reaches
                // no branch.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.KycStorage), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IKycStorage));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Symbols.ISymbolStateDescriptionService") {
                // Symbol state description service: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.SymbolStateDescriptionService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Symbols.ISymbolStateDescriptionService));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss.ICIdPositionDetailsUnrealizedPnLViewModel") {
                // The only non-FixedThreadPool entry of this bucket; its kind and ownership match
                // the other DependencyLifetime entries.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss.CIdPositionDetailsUnrealizedPnLViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss.ICIdPositionDetailsUnrealizedPnLViewModel));
            }
            // Returned for any name outside the four above.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Eight keys, two of them closed generic types. Six are FixedThreadPool / OnlyOnce, and
        /// the pipeline manager and the two full-screen chart view models are DependencyLifetime /
        /// Periodically.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations94(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Connection.Connection.PipelineManagement.IPipelineManager") {
                // The pipeline manager lives under Mobile.Connection, not Mobile.Infrastructure,
                // yet is still resolved through this lookup by its interface name.
                return CreateRegistrations(typeof(Mobile.Connection.Connection.PipelineManagement.PipelineManager), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.Connection.Connection.PipelineManagement.IPipelineManager));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.IProtectionProfitFormattedWithPrefixValueSourceFactory") {
                // Factory for protection profit value sources: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.ProtectionProfitFormattedWithPrefixValueSourceFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.Details.IProtectionProfitFormattedWithPrefixValueSourceFactory));
            }
            // For a closed generic type FullName writes each type argument as an
            // assembly-qualified name, so this key matches only while that argument's assembly
            // reports exactly the name, version, culture and public key token spelled here. If any
            // of these changes, the request falls through to EmptyArray; the typeof operand in the
            // call does not depend on them.
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetContentViewModelFactory`1[[Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral.IBbspNeutralTargetChartSheetContentViewModel, Mobile.ViewModels, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral.BbspNeutralTargetChartSheetContentViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetContentViewModelFactory<Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral.IBbspNeutralTargetChartSheetContentViewModel>));
            }
            // Same generic definition as the branch above but with another type argument, so the
            // bracketed part of FullName differs and the two closed types reach separate
            // factories. Example: a factory type closed over
            // IBbspLongShortTargetChartSheetContentViewModel fails the Neutral comparison and
            // returns BbspLongShortTargetChartSheetContentViewModelFactory here.
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetContentViewModelFactory`1[[Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort.IBbspLongShortTargetChartSheetContentViewModel, Mobile.ViewModels, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]") {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort.BbspLongShortTargetChartSheetContentViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.IBbspTargetChartSheetContentViewModelFactory<Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort.IBbspLongShortTargetChartSheetContentViewModel>));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Panels.IMainPanelViewModelFactory") {
                // Main panel factory: FixedThreadPool / OnlyOnce, keyed by its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.MainPanelViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Panels.IMainPanelViewModelFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.FullScreenChart.ITabletFullScreenChartViewModel") {
                // Tablet full-screen chart view model: DependencyLifetime / Periodically.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.TabletFullScreenChartViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Chart.FullScreenChart.ITabletFullScreenChartViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertsPanelViewModel") {
                // Chart alerts panel view model, registered with the same kind and ownership as
                // the tablet view model above.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.FullScreenChart.Alerts.ChartAlertsPanelViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Chart.FullScreenChart.Alerts.IChartAlertsPanelViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols.ISymbolGroupsViewModelsFactory") {
                // The interface lives under Watchlist.FindSymbols while the implementation lives
                // under FindAndAddTree.Groups; the key follows the interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups.SymbolGroupsViewModelsFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols.ISymbolGroupsViewModelsFactory));
            }
            // Reached when none of the eight names, generic ones included, matched.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Three FixedThreadPool / OnlyOnce keys: a collection factory and two drawing-coordinate
        /// parameter factories.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations95(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.ViewModels.Instrumentation.Collections.IUIThreadCollectionFactory") {
                // The interface is in Instrumentation.Collections while UIThreadCollectionFactory
                // is under Services.Navigation, so moving either one leaves the key tied to the
                // interface's namespace.
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.UIThreadCollectionFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Instrumentation.Collections.IUIThreadCollectionFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IVerticalLineCoordinateParametersFactory") {
                // Vertical line coordinate parameters factory, keyed by its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.VerticalLineCoordinateParametersFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IVerticalLineCoordinateParametersFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse.IEllipseCoordinateParametersFactory") {
                // The ellipse factory sits one namespace deeper than the vertical line factory,
                // and its key carries that extra Ellipse segment.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse.EllipseCoordinateParametersFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse.IEllipseCoordinateParametersFactory));
            }
            // Any other name returns the empty array.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Single-key bucket for the scroll-to-rightmost service; every other name falls through
        /// after one comparison.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations96(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Controllers.IScrollToTheRightestPositionService") {
                // The key names the interface under Chart.Controllers while the implementation is
                // under Chart.Settings. Its DependencyLifetime / Periodically pair matches the
                // other DependencyLifetime entries.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.ScrollToTheRightestPositionService), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Chart.Controllers.IScrollToTheRightestPositionService));
            }
            // Returned for any name other than the one above.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Six keys using four InstanceKind values: FixedThreadPool, PerDependency,
        /// NewInstanceOnEachCall and FactoryImplicit. PerDependency here is the only entry in this
        /// file paired with Owned.Externally.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations97(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Domain.Account.ISharingAccountsNotificationService") {
                // The Domain interface is served by an implementation in
                // Mobile.Infrastructure.Account.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Account.SharingAccountsNotificationService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Domain.Account.ISharingAccountsNotificationService));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.IColorAreaViewModelFactory") {
                // Color area view model factory: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.ColorAreaViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea.IColorAreaViewModelFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertsViewModel") {
                // This entry also passes the concrete class as an extra service type, while the
                // key remains the interface name. A new screen for each push, disposed by the back
                // stack on close.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartPriceAlertsViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Externally, typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertsViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ChartPriceAlertsViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesPageViewModel") {
                // A new one each call as its Export: each balance line and bonuses tab disposes its own.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesPageViewModel), Core.Container.Attributes.InstanceKind.NewInstanceOnEachCall, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesPageViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IAccountEnvironmentValueSource") {
                // Menu deposit and withdraw value source: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.AccountEnvironmentValueSource), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IAccountEnvironmentValueSource));
            }
            // Written in the same braceless, global::-qualified style as the market-order item in
            // GetRegistrations92, with the same FactoryImplicit / Yes pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerStoppedCopyingItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyFollowerStoppedCopyingItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyFollowerStoppedCopyingItemViewModel));
            // Reached when none of the six names matched.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// The largest bucket here, with nine keys. Two of them also register their concrete class,
        /// and one is PerResolve paired with Owned.Periodically.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations98(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Infrastructure.Server.ChartSource.RangeBars.IRangeBarAggregatorFactory") {
                // Range bar aggregator factory, keyed by its interface under
                // ChartSource.RangeBars.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.RangeBars.RangeBarAggregatorFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.ChartSource.RangeBars.IRangeBarAggregatorFactory));
            }
            if (serviceType.FullName=="Mobile.Infrastructure.Persistence.IMigrationScriptsProvider") {
                // The implementation class MigrationScripts has a different name from the provider
                // interface and lives in the nested Migration namespace; only the interface name
                // is matched.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.Migration.MigrationScripts), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Persistence.IMigrationScriptsProvider));
            }
            if (serviceType.FullName=="Mobile.Infrastructure.Analytic.CustomInAppEvents.ILogEventService") {
                // Log event service: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.LogEventService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Analytic.CustomInAppEvents.ILogEventService));
            }
            if (serviceType.FullName=="Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel") {
                // The call lists SimpleShareViewModel after its interface, yet the key is only the
                // interface name, so a request for SimpleShareViewModel itself returns EmptyArray
                // from this bucket.
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.ISimpleShareViewModel), typeof(Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Dialogs.NotAllowedInLocation.INotAllowedInLocationDialogViewModel") {
                // Dialog view model: DependencyLifetime / Periodically with a single service type.
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.NotAllowedInLocation.NotAllowedInLocationDialogViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Dialogs.NotAllowedInLocation.INotAllowedInLocationDialogViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountFormViewModel") {
                // Like the simple-share entry, this passes the concrete form view model as a
                // second service type while matching only on the interface name.
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountFormViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.CreateAccount.Live.ICreateLiveAccountFormViewModel), typeof(Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountFormViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsItemsViewModelFactory") {
                // Watchlist items factory: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.SymbolInWatchlistsItemsViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.ISymbolInWatchlistsItemsViewModelFactory));
            }
            // One of two PerResolve entries in this file. This one is paired with
            // Owned.Periodically, while the sponsor-products entry in GetRegistrations89 uses
            // Owned.Yes.
            if (serviceType.FullName=="Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModel") {
                // Per resolve as its Export: each funds screen has its own (the back stack disposes the one it closes).
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositDemoViewModel), Core.Container.Attributes.InstanceKind.PerResolve, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Apps.FundsManagementApp.Deposit.IDepositDemoViewModel));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Accounts.ILimitedRiskAwareViewModel") {
                // Last key of the bucket: DependencyLifetime / Periodically.
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.LimitedRiskAwareViewModel), Core.Container.Attributes.InstanceKind.DependencyLifetime, Core.Container.Build.Owned.Periodically, typeof(Mobile.ViewModels.Accounts.ILimitedRiskAwareViewModel));
            }
            // Returned for any of the nine names that did not match.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Three FixedThreadPool / OnlyOnce keys: a translator, a value-source factory and a
        /// message provider.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations99(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Infrastructure.Server.Translators.ISymbolCategoryTranslator") {
                // Symbol category translator, keyed by its Infrastructure.Server interface.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.SymbolCategoryTranslator), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.Translators.ISymbolCategoryTranslator));
            }
            if (serviceType.FullName=="Mobile.ViewModels.ValueSources.ICopyFormattedSizeValueSourceViewModelFactory") {
                // Copy formatted-size value source factory, keyed by its interface.
                return CreateRegistrations(typeof(Mobile.ViewModels.ValueSources.CopyFormattedSizeValueSourceViewModelFactory), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.ValueSources.ICopyFormattedSizeValueSourceViewModelFactory));
            }
            if (serviceType.FullName=="Mobile.ViewModels.CreateAccount.ICreateDemoAccountMessages") {
                // The key is the interface under CreateAccount while the implementation is several
                // namespaces deeper, under TradingAccountsWindow.Pages.CreateAccount.
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.TradingAccountsWindow.Pages.CreateAccount.CreateDemoAccountMessages), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.CreateAccount.ICreateDemoAccountMessages));
            }
            // Any name other than these three returns the empty array.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Three FixedThreadPool / OnlyOnce keys: a profile translator and two chart drawing
        /// services.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations100(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdProfileTranslator") {
                // Profile translator, keyed by its interface in the CId Translators namespace.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.CIdProfileTranslator), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdProfileTranslator));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.ISelectedShapeService") {
                // Selected shape service for chart drawings: FixedThreadPool / OnlyOnce.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.SelectedShapeService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.ISelectedShapeService));
            }
            if (serviceType.FullName=="Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.ISetPixelCoordinatesForPitchforkShapesService") {
                // Pitchfork pixel-coordinate service; its key includes the Pitchfork
                // sub-namespace.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.SetPixelCoordinatesForPitchforkShapesService), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.ISetPixelCoordinatesForPitchforkShapesService));
            }
            // Reached when none of the three names matched.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
        /// <summary>
        /// Single-key bucket for the margin question translator.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations101(System.Type serviceType) {
            if (serviceType.FullName=="Mobile.Infrastructure.Server.ProfileManagement.Translation.IMarginQuestionTranslator") {
                // FixedThreadPool / OnlyOnce, with the interface as the only service type.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.MarginQuestionTranslator), Core.Container.Attributes.InstanceKind.FixedThreadPool, Core.Container.Build.Owned.OnlyOnce, typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IMarginQuestionTranslator));
            }
            // Every name except the margin question translator's returns the shared empty array.
            return Mobile.Infrastructure.Container.CompileTimeRegistrations.EmptyArray;
        }
    }
}
