#pragma warning disable CS1591

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations
    {
        /// <summary>
        /// Looks up the registrations for one requested service by its full type name. The test is
        /// ordinal, case-sensitive string equality on Type.FullName, so only the exact
        /// namespace-qualified name matches, and the assembly is not part of the key. A null
        /// serviceType throws NullReferenceException at the first FullName read. The first matching
        /// branch returns. Each name appears once per method, so reordering branches does not
        /// change any result.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations365(System.Type serviceType)
        {
            // In every entry in this file, Transient goes with Owned.No and
            // PerResolveWithSharedNested goes with Owned.Yes. An edit that changes one of these
            // values without the other breaks that pairing.
            if (serviceType.FullName == @"Mobile.Domain.Symbols.Quotes.ValueSources.IPriceDeviationValueSourceFactory")
            {
                // The last argument lists the service types this registration is exposed under.
                // Here that is only the requested interface.
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.Quotes.ValueSources.PriceDeviationValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Symbols.Quotes.ValueSources.IPriceDeviationValueSourceFactory) });
            }
            // The key and the exposed type are the same interface, so a request for the concrete
            // SingularAsyncOperation class does not match this branch and falls through to the
            // remaining tests and then to EmptyArray.
            if (serviceType.FullName == @"Mobile.Domain.Async.ISingularAsyncOperation")
            {
                // This entry gets one instance shared within a resolve, and the container owns
                // that instance, unlike the transient entries around it.
                return CreateRegistrations(typeof(Mobile.Domain.Async.SingularAsyncOperation), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Domain.Async.ISingularAsyncOperation) });
            }
            // The literal must stay equal to the FullName of the interface named in the array
            // below. A rename updates the typeof reference but not this string, because the
            // compiler does not check the string. After a rename, requests would quietly get
            // EmptyArray instead of a registration.
            if (serviceType.FullName == @"Mobile.Connection.Handlers.IConnectionPipelineHandlerFactory")
            {
                return CreateRegistrations(typeof(Mobile.Connection.Handlers.ConnectionPipelineHandlerFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Connection.Handlers.IConnectionPipelineHandlerFactory) });
            }
            // The interface is in Mobile.Domain.Trading and the implementation is in
            // Mobile.Infrastructure.Trading. Because the key is built from the interface, moving
            // the implementation class needs a change only to the typeof on the next line and not
            // to this literal.
            if (serviceType.FullName == @"Mobile.Domain.Trading.ITradeErrorProcessingService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Trading.TradeErrorProcessingService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Trading.ITradeErrorProcessingService) });
            }
            // The comparison is case-sensitive, so the "GUISettings" segment must match the
            // declared namespace casing exactly. A type declared under a namespace spelled
            // "GuiSettings" would not match this branch.
            if (serviceType.FullName == @"Mobile.Infrastructure.PersistingMechanism.GUISettings.IDefaultCultureProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.PersistingMechanism.GUISettings.DefaultCultureProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.PersistingMechanism.GUISettings.IDefaultCultureProvider) });
            }
            // This test-tool view model is per-resolve and owned, like SingularAsyncOperation
            // above. The other five entries in this method are transient.
            if (serviceType.FullName == @"Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.IStartupPerformanceTestToolHotspotEventsTabViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.StartupPerformanceTestToolHotspotEventsTabViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots.IStartupPerformanceTestToolHotspotEventsTabViewModel) });
            }
            // Each if reads serviceType.FullName again. For a type matching none of the seven
            // keys, the method does seven reads and seven comparisons before it reaches the final
            // return, so the cost of a miss grows with the number of branches.
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IPendingOrderExpiryValidator")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.PendingOrderExpiryValidator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IPendingOrderExpiryValidator) });
            }
            // An unmatched name returns EmptyArray rather than null, so callers can treat "not
            // registered here" as an empty sequence.
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. All three entries here are per-resolve and
        /// container-owned.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations366(System.Type serviceType)
        {
            // A second branch with this same literal, placed below this one, would never be
            // reached, because the first match returns at once. Any duplicate key has to be
            // removed, not added.
            if (serviceType.FullName == @"Mobile.Domain.Drawings.IMainThreadDrawingRepository")
            {
                // The interface is in Mobile.Domain.Drawings but the implementation is in
                // Mobile.Infrastructure.Chart.Drawings. Read the implementation from the typeof,
                // not from the interface's namespace.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Drawings.MainThreadDrawingRepository), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Domain.Drawings.IMainThreadDrawingRepository) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.Controllers.IKeepStartTimeUIThreadService")
            {
                // The interface sits under Controllers and the implementation under Services. The
                // two namespaces differ on purpose for this pair, and the lookup key is the
                // interface's name.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.KeepStartTimeUIThreadService), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Chart.Controllers.IKeepStartTimeUIThreadService) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderPositionsTabVisibleValueSource")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.StrategyProviderPositionsTabVisibleValueSource), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderPositionsTabVisibleValueSource) });
            }
            // This return is reached for every other name, including a Type whose FullName is
            // null, such as a generic type parameter. The string == operator compares null without
            // throwing and treats it as unequal to every literal.
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It holds two services that share a simple
        /// name, and only the namespace tells them apart.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations367(System.Type serviceType)
        {
            // For a nested type, FullName joins the outer and inner names with '+'. A key written
            // with dots only, like every key in these methods, can therefore match only a type
            // declared directly in its namespace, not one nested in another class.
            if (serviceType.FullName == @"Core.Tools.Utf8ToBytes.IUtf8ToBytesService")
            {
                return CreateRegistrations(typeof(Core.Tools.Utf8ToBytes.Utf8ToBytesService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Core.Tools.Utf8ToBytes.IUtf8ToBytesService) });
            }
            // All seven entries in this method pass Transient with Owned.No, so
            // GetRegistrations367 holds no per-resolve or owned registrations.
            if (serviceType.FullName == @"Mobile.Domain.Latency.IServerLatencyMeasureService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Latency.ServerLatencyMeasureService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Latency.IServerLatencyMeasureService) });
            }
            // AlgoModel is a separate segment directly under Mobile. The literal must carry the
            // whole "Mobile.AlgoModel.Chart" prefix, because FullName includes every namespace
            // segment and no partial name matches.
            if (serviceType.FullName == @"Mobile.AlgoModel.Chart.IMainThreadDataManagerFactory")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Chart.MainThreadDataManagerFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.AlgoModel.Chart.IMainThreadDataManagerFactory) });
            }
            // Two services here share the simple name ITransactionViewModelFactory. This one is
            // the TradeWatch name, and it resolves to
            // TradeWatch.Transactions.TransactionViewModelFactory. A match on Type.Name instead of
            // FullName would make the first of the two branches win for both.
            if (serviceType.FullName == @"Mobile.ViewModels.TradeWatch.Transactions.ITransactionViewModelFactory")
            {
                // The array exposes the TradeWatch interface, the same type as this branch's key.
                // Putting the TradeApp interface in this array would expose this factory under the
                // other service's name.
                return CreateRegistrations(typeof(Mobile.ViewModels.TradeWatch.Transactions.TransactionViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.TradeWatch.Transactions.ITransactionViewModelFactory) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.PriceAlerts.IPriceAlertConditionCalculationService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.PriceAlertConditionCalculationService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Chart.PriceAlerts.IPriceAlertConditionCalculationService) });
            }
            // This is the longest key in the method. A single misspelt segment anywhere in it
            // makes the test fail, and that failure shows up only as an EmptyArray result, not as
            // an exception.
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels.IPriceTimeLevelsSheetParametersFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels.PriceTimeLevelsSheetParametersFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels.IPriceTimeLevelsSheetParametersFactory) });
            }
            // This is the TradeApp name, and it resolves to the TradeApp.Transactions factory. It
            // is distinct from the TradeWatch entry above only because of its namespace.
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionViewModelFactory")
            {
                // The two TransactionViewModelFactory classes are different types. Swapping this
                // typeof with the one in the TradeWatch branch would still compile, because
                // CreateRegistrations takes System.Type values and nothing ties the key, the
                // implementation and the exposed type together at compile time.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionViewModelFactory) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It mixes transient services with
        /// per-resolve, container-owned tutorial state and view models.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations369(System.Type serviceType)
        {
            if (serviceType.FullName == @"Mobile.Domain.Trading.Positions.Modification.IModifyPositionActionService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Trading.Positions.Modification.ModifyPositionActionService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Trading.Positions.Modification.IModifyPositionActionService) });
            }
            // This key uses Server.Connections.CId with a plural Connections. Both the interface
            // and the implementation are in that namespace under Mobile.Infrastructure, and the
            // literal must keep the CId casing exactly as written.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Connections.CId.IProxyDiagnosticService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.CId.ProxyDiagnosticService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Connections.CId.IProxyDiagnosticService) });
            }
            // Key and implementation share the trailing path StateMachine.TutorialStates. Only the
            // second segment differs, Domain for the interface and Infrastructure for the class,
            // and the key follows the interface.
            if (serviceType.FullName == @"Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITapXToClosePositionTutorialState")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TapXToClosePositionTutorialState), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITapXToClosePositionTutorialState) });
            }
            // This entry uses the same Domain-interface, Infrastructure-implementation split as
            // the tutorial state above, but it is transient with Owned.No instead of per-resolve
            // and owned.
            if (serviceType.FullName == @"Mobile.Domain.Copy.Followers.Filter.IFollowersFilterStorage")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Filter.FollowersFilterStorage), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Copy.Followers.Filter.IFollowersFilterStorage) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Controls.ListOption.IListOptionViewModelsFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ListOption.ListOptionViewModelsFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Controls.ListOption.IListOptionViewModelsFactory) });
            }
            // This view model and its interface share Chart.Warnings. It takes the per-resolve,
            // owned pair, as does the followers filter view model after it, which ends the method.
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.Warnings.IMainThreadChartHangingRequestsWarningsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Warnings.MainThreadChartHangingRequestsWarningsViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Chart.Warnings.IMainThreadChartHangingRequestsWarningsViewModel) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.IFollowersFilterTypeItemViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.FollowersFilterTypeItemViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems.IFollowersFilterTypeItemViewModel) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. Both entries are per-resolve and
        /// container-owned.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations370(System.Type serviceType)
        {
            // Both keys in this method are under Mobile.ViewModels, and each implementation name
            // is its key without the leading I. Each typeof can therefore be read off its key.
            if (serviceType.FullName == @"Mobile.ViewModels.TestTools.TroubleshootingClickCommand.ITroubleshootingClickCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.TroubleshootingClickCommand.TroubleshootingClickCommand), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.TestTools.TroubleshootingClickCommand.ITroubleshootingClickCommand) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IBlotterAutochartistDetailsToolbarItemsProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.BlotterAutochartistDetailsToolbarItemsProvider), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IBlotterAutochartistDetailsToolbarItemsProvider) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It holds one registration exposed under
        /// more than one service type.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations371(System.Type serviceType)
        {
            // Here the key and the single exposed type are identical. The email alert translator
            // below instead lists two service types in its array.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Translators.IPartnerTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.PartnerTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Translators.IPartnerTranslator) });
            }
            // This namespace is Mobile.Infrastructure.Server.Connection.CId with a singular
            // Connection. It differs by one letter from
            // Mobile.Infrastructure.Server.Connections.CId, which GetRegistrations369 tests, so
            // each literal must keep its own spelling or it will not match.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator")
            {
                // This registration is exposed under ICIdEmailAlertTranslator and under a closed
                // generic ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>.
                // This method matches only the first name. For a closed generic, FullName embeds
                // the assembly-qualified type arguments, so a request for the generic base type
                // can never equal the plain literal above and gets EmptyArray from this method.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.CIdEmailAlertTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator), typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<Core.Protobuf.CId.Messages.ProtoCHNotification, Mobile.Domain.CId.EmailAlerts.ICIdEmailAlert>) });
            }
            // This observer is the only entry in this method that takes PerResolveWithSharedNested
            // with Owned.Yes. The other three are transient with Owned.No.
            if (serviceType.FullName == @"Mobile.ViewModels.Symbols.ISymbolContextSizeConstraintsObserver")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.SymbolContextSizeConstraintsObserver), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Symbols.ISymbolContextSizeConstraintsObserver) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.CopyApp.Copying.ICopyAccountScreenSwitcherService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.CopyAccountScreenSwitcherService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ICopyAccountScreenSwitcherService) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It holds one entry whose implementation
        /// name differs from its key.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations372(System.Type serviceType)
        {
            if (serviceType.FullName == @"Core.Tools.TimeoutHelpers.ITaskCompletionSourceService")
            {
                return CreateRegistrations(typeof(Core.Tools.TimeoutHelpers.TaskCompletionSourceService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Core.Tools.TimeoutHelpers.ITaskCompletionSourceService) });
            }
            if (serviceType.FullName == @"Mobile.Domain.Protection.IOrderProtectionFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Protection.OrderProtectionFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Protection.IOrderProtectionFactory) });
            }
            // This is one of three tutorial states in these methods that use the Domain-interface,
            // Infrastructure-implementation split. As with the others, only the second namespace
            // segment differs between the key and the typeof.
            if (serviceType.FullName == @"Mobile.Domain.Tutorial.StateMachine.TutorialStates.IYouHaveToActivateAccountTutorialState")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.YouHaveToActivateAccountTutorialState), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IYouHaveToActivateAccountTutorialState) });
            }
            // The key is INewOrdersPersistenceService, but the implementation is
            // NewOrdersVolumePersistenceService.
            if (serviceType.FullName == @"Mobile.ViewModels.Orders.Create.Persistence.INewOrdersPersistenceService")
            {
                // This registration is also exposed as INewOrdersVolumePersistenceService. In this
                // method only the INewOrdersPersistenceService name matches, so a request for the
                // volume interface gets EmptyArray here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Orders.Create.Persistence.NewOrdersVolumePersistenceService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Orders.Create.Persistence.INewOrdersPersistenceService), typeof(Mobile.ViewModels.Orders.Create.Persistence.INewOrdersVolumePersistenceService) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.CreateAccount.IBrokerSeparatorSelectorViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.BrokerSeparatorSelectorViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.CreateAccount.IBrokerSeparatorSelectorViewModel) });
            }
            // The key is under Apps.TradeApp.MarketDepth. That is a different namespace from
            // Server.Repositories.MarketDepth.Storage, which holds the storage factory key in
            // GetRegistrations375, so the shared MarketDepth segment does not make one name match
            // the other.
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemsCollectionViewModelFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemsCollectionViewModelFactory) });
            }
            // Mobile.Views and Mobile.ViewModels are different roots. This renderer key must keep
            // the Views segment exactly, or no request for the renderer interface will match.
            if (serviceType.FullName == @"Mobile.Views.Drawings.ShapeRenderers.IThreePointsPolylineFrameRenderer")
            {
                return CreateRegistrations(typeof(Mobile.Views.Drawings.ShapeRenderers.ThreePointsPolylineFrameRenderer), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Views.Drawings.ShapeRenderers.IThreePointsPolylineFrameRenderer) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. One entry here is exposed under both its
        /// interface and its concrete class.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations373(System.Type serviceType)
        {
            // This key also uses the singular Server.Connection.CId spelling, the same as the
            // email alert translator in GetRegistrations371, not the plural form used in
            // GetRegistrations369.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdAuthenticationErrorTranslator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdAuthenticationErrorTranslator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdAuthenticationErrorTranslator) });
            }
            // The monitor is transient with Owned.No. The two view models after it in this method
            // are per-resolve and owned.
            if (serviceType.FullName == @"Mobile.ViewModels.Services.IInvalidAccountsStateMonitor")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.InvalidAccountsStateMonitor), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Services.IInvalidAccountsStateMonitor) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModel")
            {
                // ChartsTabViewModel is listed both as the interface and as itself. Only the
                // interface name is tested in this method, so a request for the concrete
                // ChartsTabViewModel type gets EmptyArray here.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabViewModel) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingErrorsViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingErrorsViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingErrorsViewModel) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It includes a concrete class registered as
        /// its own service.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations374(System.Type serviceType)
        {
            // SymbolByNameLoader is in Mobile.Infrastructure.Server.Symbol, the same namespace as
            // the ITranslateSymbolModelPromise key. That key is tested only in
            // GetRegistrations377, so sharing a namespace does not place two keys in one method.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Symbol.ISymbolByNameLoader")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolByNameLoader), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Symbol.ISymbolByNameLoader) });
            }
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistOrderProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistOrderProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistOrderProvider) });
            }
            if (serviceType.FullName == @"Mobile.Domain.Tutorial.StateMachine.TutorialStates.IBuyTradeButtonTutorialState")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.BuyTradeButtonTutorialState), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IBuyTradeButtonTutorialState) });
            }
            // This key is under Mobile.Infrastructure.Services, while IInvalidAccountsStateMonitor
            // in GetRegistrations373 is under Mobile.ViewModels.Services. The shared last segment
            // does not let one literal stand for the other.
            if (serviceType.FullName == @"Mobile.Infrastructure.Services.IFirstViewShownProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.FirstViewShownProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Services.IFirstViewShownProvider) });
            }
            // The key is a concrete class, not an interface. The requested type, the
            // implementation and the exposed service are all the same Type.
            if (serviceType.FullName == @"Mobile.ViewModels.Settings.DoubleParameterViewModelValidator")
            {
                // Because the requested type must be the class itself, a request for any interface
                // or base class of DoubleParameterViewModelValidator does not match here and leads
                // to EmptyArray from this method.
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.DoubleParameterViewModelValidator), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Settings.DoubleParameterViewModelValidator) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Dialogs.ColorPicker.Custom.ICustomColorSelectionService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.ColorPicker.Custom.CustomColorSelectionService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Dialogs.ColorPicker.Custom.ICustomColorSelectionService) });
            }
            // Keys in Chart.PriceAlerts are spread over three methods: this one,
            // IPriceAlertConditionCalculationService in GetRegistrations367 and
            // IChartEditPriceAlertSheetViewModel in GetRegistrations377. Each is matched only by
            // the method that tests it.
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.PriceAlerts.IAlertConditionValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.AlertConditionValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Chart.PriceAlerts.IAlertConditionValueSourceFactory) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup over seven entries. The per-resolve,
        /// container-owned ones here are all view models or state providers.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations375(System.Type serviceType)
        {
            if (serviceType.FullName == @"Mobile.Domain.Symbols.ISymbolNameTranslatorService")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.SymbolNameTranslatorService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Domain.Symbols.ISymbolNameTranslatorService) });
            }
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelPerQuoteTypeStorageFactory")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthModelPerQuoteTypeStorageFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelPerQuoteTypeStorageFactory) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.VwapQuoteValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers.IVwapQuoteValueSourceFactory) });
            }
            // Three of the seven entries in this method take the per-resolve, owned pair: this
            // provider and the two view models at the end. The other four are transient with
            // Owned.No.
            if (serviceType.FullName == @"Mobile.ViewModels.Kyc.Sections.Final.IDocumentsStateProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.Final.DocumentsStateProvider), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Kyc.Sections.Final.IDocumentsStateProvider) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.IUISizeKindProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.UISizeKindProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.IUISizeKindProvider) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.News.IHeaderNewsInfoViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.HeaderNewsInfoViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.News.IHeaderNewsInfoViewModel) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentAccountViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.SelectInvestmentAccountViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentAccountViewModel) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. Both entries are transient and not owned.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations376(System.Type serviceType)
        {
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairPriceValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Tool.CrosshairPriceValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairPriceValueSourceFactory) });
            }
            // This key is under Apps.TradeApp.Orders.CreateOrder.Persistence, while
            // INewOrdersPersistenceService in GetRegistrations372 is under
            // Orders.Create.Persistence. The two persistence keys are separate names in separate
            // methods and map to different implementations.
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersStakePersistenceService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.NewOrdersStakePersistenceService), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.INewOrdersStakePersistenceService) });
            }
            return EmptyArray;
        }

        /// <summary>
        /// This method uses the same exact-name lookup. It holds one entry whose implementation
        /// lives in a sub-namespace.
        /// </summary>
        private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations377(System.Type serviceType)
        {
            // Unlike the other tests, this literal is not verbatim. The name contains no backslash
            // or quote, so the string value is the same either way. This is also the only entry in
            // these methods that uses InstanceKind.Singleton, and it pairs Singleton with
            // Owned.No.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Converting.IConvertedRepositoryItemsCollectionFactory")
            {
                // The last argument is a single Type rather than a Type array, so this call binds
                // to a CreateRegistrations overload or params parameter that accepts a bare Type.
                // The global:: prefixes make Mobile and Core bind from the global namespace even
                // if a same-named nested namespace were visible from
                // Mobile.Infrastructure.Container.
                return CreateRegistrations(typeof(global::Mobile.Domain.Repositories.Collections.Converting.ConvertedRepositoryItemsCollectionFactory), global::Core.Container.Attributes.InstanceKind.Singleton, global::Core.Container.Build.Owned.No, typeof(global::Mobile.Domain.Repositories.Collections.Converting.IConvertedRepositoryItemsCollectionFactory));
            }

            // The key is ITranslateSymbolModelPromise, but the implementation is
            // TranslateSymbolPromise in the Promises sub-namespace. The implementation name cannot
            // be derived from the interface name.
            if (serviceType.FullName == @"Mobile.Infrastructure.Server.Symbol.ITranslateSymbolModelPromise")
            {
                // Only the interface name is tested, so a request for the concrete
                // TranslateSymbolPromise class does not match and falls through to EmptyArray, as
                // with SingularAsyncOperation.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.Promises.TranslateSymbolPromise), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.Infrastructure.Server.Symbol.ITranslateSymbolModelPromise) });
            }
            if (serviceType.FullName == @"Mobile.ViewModels.Chart.PriceAlerts.IChartEditPriceAlertSheetViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.ChartEditPriceAlertSheetViewModel), Core.Container.Attributes.InstanceKind.PerResolveWithSharedNested, Core.Container.Build.Owned.Yes, new System.Type[] { typeof(Mobile.ViewModels.Chart.PriceAlerts.IChartEditPriceAlertSheetViewModel) });
            }
            // StopLoss is a sub-namespace of CreateOrder.Validation, the same parent as
            // IPendingOrderExpiryValidator in GetRegistrations365. This key must include the
            // StopLoss segment to match.
            if (serviceType.FullName == @"Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.IStopLossMinDistanceValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.StopLossMinDistanceValueSourceFactory), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.No, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.IStopLossMinDistanceValueSourceFactory) });
            }
            return EmptyArray;
        }
    }
}
#pragma warning restore CS1591
