/*
 * Maps a requested service type to the container registrations that can build it, by comparing the
 * type's FullName against fixed string literals in numbered static methods of the partial
 * CompileTimeRegistrations class. Each method works alone: it tests its own names in source order,
 * and on the first match hands CreateRegistrations the implementation type, an instance kind, an
 * ownership value and the array of service types the built object is exposed as. With no match it
 * returns EmptyArray. No state besides EmptyArray is read, so the methods can be called in any
 * order. A name listed in one method is unknown to every other method here.
 */
using System;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
    {
        /// <summary>
        /// Seven candidates. Five are SingleInstance with Owned.Container and two are
        /// ManagedByContainerUsingReferenceCounting with Owned.ViewModel. A null serviceType throws
        /// NullReferenceException at the first FullName read. A type whose FullName is null, such
        /// as a generic type parameter, compares unequal to every literal and falls through to
        /// EmptyArray.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations215(Type serviceType)
        {
            // C# string == is ordinal and case sensitive, and FullName holds no assembly name. So
            // a literal differing only in letter case never matches. A type with this same
            // FullName from another assembly would match, because the assembly is never checked.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ICIdAndServerConnectionsReadyObserver")
            {
                // The first argument is the class to construct and the last array lists the
                // service types it is exposed as. Here the array holds only the requested
                // interface, so this branch exposes the object under that one interface.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.CIdAndServerConnectionsReadyObserver), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.ICIdAndServerConnectionsReadyObserver)});
            }
            // The literal must equal the interface's namespace plus name exactly. If the interface
            // is renamed or moved and this string is left as it was, the request quietly ends in
            // EmptyArray rather than an error in this method.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.Server.ITradingConnectionProxyProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.Server.TradingConnectionProxyProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.Connections.Server.ITradingConnectionProxyProvider)});
            }
            // The implementation CopyLazyFeatureLoader orders its words differently from
            // ICopyFeatureLazyLoader. Only the interface literal is compared, so the class name
            // can change in typeof without touching this string, but the literal cannot.
            if (serviceType.FullName == "Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureLazyLoader")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Bootstrapper.CopyLazyFeatureLoader), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Copy.Bootstrapper.ICopyFeatureLazyLoader)});
            }
            // The whole Analytic namespace path is part of FullName and has to be copied verbatim,
            // dot for dot. A single wrong segment makes this branch unreachable.
            if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ITradingAccountPropertyProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.TradingAccountPropertyProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers.ITradingAccountPropertyProvider)});
            }
            // Only the Live interface is compared, yet the registration below exposes the
            // implementation under both the Demo and the Live storage interfaces. A request made
            // with the Demo interface's FullName does not hit this branch.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.ICrossBrokerCreateLiveAccountPropertiesStorage")
            {
                // The array lists the Demo interface before the requested Live one. The match is
                // decided before the array is built, so its order does not have to start with the
                // requested type. The implementation sits in the parent CreateAccount namespace,
                // not under Live.
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.CrossBrokerCreateAccountPropertiesStorage), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.CreateAccount.Demo.ICrossBrokerCreateDemoAccountPropertiesStorage), typeof(Mobile.ViewModels.CreateAccount.Live.ICrossBrokerCreateLiveAccountPropertiesStorage)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource")
            {
                // Like every ManagedByContainerUsingReferenceCounting entry in these methods, this
                // one is paired with Owned.ViewModel. Every SingleInstance entry is paired with
                // Owned.Container instead.
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Base.DigitsInfoValueSource), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IZoomService")
            {
                // IZoomService is SingleInstance, while the chart service
                // IPriceGraphVisibleMinMaxProvider in GetRegistrations217 is reference counted.
                // The instance kind is chosen per service, not per namespace.
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.ZoomService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Chart.Services.IZoomService)});
            }
            // Reached after seven failed comparisons, including when FullName is null. The caller
            // then gets EmptyArray, not null.
            return EmptyArray;
        }

        /// <summary>
        /// Two candidates. The second is written in a different form, with global:: qualifiers and
        /// an explicit Type[] array, but it passes the same four kinds of argument to
        /// CreateRegistrations.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations216(Type serviceType)
        {
            // Matches IDnsResolver in the BestProxy namespace only. An interface with the same
            // simple name in another namespace has a different FullName and is not matched.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.IDnsResolver")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.BestProxy.DnsResolver), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Connection.BestProxy.IDnsResolver)});
            }
            // MyElronexMenuItemViewModel is used exactly as named; the literal must keep that
            // spelling to match.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.NewAccount.IMyElronexMenuItemViewModel") {
                // global:: starts name lookup at the root namespace. Because of that, a namespace
                // or type called Mobile declared inside Mobile.Infrastructure or its children
                // cannot capture these type references. SharedSingleThreaded with Owned.Internally
                // is a combination no other entry in these methods uses.
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.NewAccount.MyElronexMenuItemViewModel), Core.Container.Attributes.InstanceKind.SharedSingleThreaded, Core.Container.Build.Owned.Internally, new Type[] {
                            typeof(global::Mobile.ViewModels.Apps.Menu.Items.NewAccount.IMyElronexMenuItemViewModel)});
            }
            // Returns EmptyArray when FullName matches neither of the two literals. This method
            // never looks at the names tested in GetRegistrations215.
            return EmptyArray;
        }

        /// <summary>
        /// Eight candidates, covering domain value sources, algo metadata, chart workspace storage,
        /// a test tool command, order persistence and the news timeline. A miss costs eight ordinal
        /// comparisons.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations217(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.ValueSources.IIsLimitedRiskAccountEagerValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Domain.ValueSources.IsLimitedRiskAccountEagerValueSource), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.ValueSources.IIsLimitedRiskAccountEagerValueSource)});
            }
            // Every factory interface in these methods, IPositionProtectionFactory included, is
            // registered as SingleInstance with Owned.Container.
            if (serviceType.FullName == "Mobile.Domain.Protection.IPositionProtectionFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Protection.PositionProtectionFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.Protection.IPositionProtectionFactory)});
            }
            // The literal begins with Mobile.AlgoModel rather than Mobile.Domain. The root segment
            // is part of FullName, so it matters as much as the type name.
            if (serviceType.FullName == "Mobile.AlgoModel.Metadata.IMetadataProvider")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Metadata.MetadataProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.AlgoModel.Metadata.IMetadataProvider)});
            }
            // The interface is in Mobile.Domain and the implementation in
            // Mobile.Infrastructure.Chart.Workspace. The literal follows the interface's namespace
            // and typeof follows the class's, so each half changes only with its own type.
            if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IChartsWorkspaceRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.Workspace.ChartsWorkspaceRepository), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.Chart.Workspaces.IChartsWorkspaceRepository)});
            }
            // This TestTools command is matched on its name alone. Nothing in this method checks
            // build settings or the environment before returning its registration.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationToggleCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.UIThreadPolicyViolation.UIThreadPolicyViolationToggleCommand), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.TestTools.UIThreadPolicyViolation.IUIThreadPolicyViolationToggleCommand)});
            }
            // Reference counted under Owned.ViewModel, like the other chart view model services in
            // these methods, unlike IZoomService.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IPriceGraphVisibleMinMaxProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Services.PriceGraphVisibleMinMaxProvider), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Chart.Services.IPriceGraphVisibleMinMaxProvider)});
            }
            // SingleInstance with Owned.Container, even though it lives in a view model namespace
            // under CreateOrder.Persistence.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ILotDefaultSizeService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.LotDefaultSizeService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.ILotDefaultSizeService)});
            }
            // The registration below serves both the interface and the concrete
            // NewsTimelineViewModel type. A request made with the concrete type's FullName does
            // not match here, because only the interface name is compared.
            // One per screen as its Export: the back stack disposes the screen it closes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel")
            {
                // MultipleInstance with Owned.Yes appears in no other entry of these methods.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel), Core.Container.Attributes.InstanceKind.MultipleInstance, Core.Container.Build.Owned.Yes
                    , new [] {typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.INewsTimelineViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.News.Timeline.NewsTimelineViewModel)});
            }
            // This return is reached only after all eight branches fail, in the order they are
            // written.
            return EmptyArray;
        }

        /// <summary>
        /// Six candidates. Five are SingleInstance, and the copy start validator is the only
        /// reference counted one.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations218(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.SymbolStatus.SymbolStatusHeavyValueSourceFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory)});
            }
            // ICanStartCopyValidator lives in Mobile.Domain but is paired with Owned.ViewModel.
            // The Owned value follows the instance kind chosen here, not the namespace prefix.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.ICanStartCopyValidator")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.CanStartCopyValidator), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.ICanStartCopyValidator)});
            }
            // Formatter is SingleInstance with Owned.Container and is exposed only under
            // IChannelFormatter.
            if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Formatting.IChannelFormatter")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Formatting.ChannelFormatter), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Instrumentation.Formatting.IChannelFormatter)});
            }
            // The beam parameters factory follows the same factory pairing as every other factory
            // in these methods.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IBeamParametersFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.BeamParametersFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.IBeamParametersFactory)});
            }
            // Interface and implementation share the CopyApp.Copying namespace. The literal
            // repeats that namespace exactly.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.IFollowerAccountAvailabilityProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.FollowerAccountAvailabilityProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Apps.CopyApp.Copying.IFollowerAccountAvailabilityProvider)});
            }
            // Mobile.Views.Drawings is the only Views namespace matched in these methods. The
            // renderer is found by the same FullName comparison as the view model and domain
            // services.
            if (serviceType.FullName == "Mobile.Views.Drawings.ITriangleRenderer")
            {
                return CreateRegistrations(typeof(Mobile.Views.Drawings.TriangleRenderer), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Views.Drawings.ITriangleRenderer)});
            }
            // Returns EmptyArray after six failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Four candidates: three SingleInstance and one reference counted scheduler.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations219(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Account.IDesiredAccountStorage")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Account.DesiredAccountStorage), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.Account.IDesiredAccountStorage)});
            }
            // IBbspTargetsInitialLoadScheduler sits in Mobile.Infrastructure yet is reference
            // counted under Owned.ViewModel. It is the only entry in this method with that
            // pairing.
            if (serviceType.FullName == "Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetsInitialLoadScheduler")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Trading.Signals.Bbsp.BbspTargetsInitialLoadScheduler), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.Infrastructure.Trading.Signals.Bbsp.IBbspTargetsInitialLoadScheduler)});
            }
            // The interface is declared in Mobile.Domain.PromptReview and the implementation in
            // Mobile.Infrastructure.PromptReview. The literal must track the Domain one.
            if (serviceType.FullName == "Mobile.Domain.PromptReview.IPromptReviewPersistenceService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.PromptReview.PromptReviewPersistenceService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.PromptReview.IPromptReviewPersistenceService)});
            }
            // The interface lives under DeepLinks.SpecificPrefixDeepLinkParsers while the
            // implementation is in Mobile.Infrastructure.Bootstrapper. Moving either type affects
            // only its own half of this branch.
            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.ITrySendTroubleShootingReportService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Bootstrapper.TrySendTroubleShootingReportService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers.ITrySendTroubleShootingReportService)});
            }
            // Returns EmptyArray after four failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Six candidates spanning drawings, test tools, the colour picker and chart panels. Two of
        /// them are reference counted.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations220(Type serviceType)
        {
            // The literal keeps the type name LastEditedPitchforkSchiffLevels exactly as declared,
            // within the Pitchfork.Levels namespace.
            if (serviceType.FullName == "Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkSchiffLevels")
            {
                return CreateRegistrations(typeof(Mobile.Domain.Drawings.Pitchfork.Levels.LastEditedPitchforkSchiffLevels), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.Drawings.Pitchfork.Levels.ILastEditedPitchforkSchiffLevels)});
            }
            // The interface is under Mobile.ViewModels.TestTools.Logs and the implementation under
            // Mobile.Infrastructure.TestInstrumentation. Like the UI thread toggle command, it is
            // matched with no condition except the name.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Logs.IConsoleCommandService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.TestInstrumentation.ConsoleCommandService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.TestTools.Logs.IConsoleCommandService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.IColorViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.ColorViewModelFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Controls.ColorPicker.IColorViewModelFactory)});
            }
            // This Ichimoku panel view model is reference counted under Owned.ViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.ICloudsOfIchimokusViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.CloudsOfIchimokusViewModel), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku.ICloudsOfIchimokusViewModel)});
            }
            // The longest namespace path in this method. Any change to the ChartSheet folder
            // naming must be mirrored here character for character.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciExpansionCoordinateParametersFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.FibonacciExpansionCoordinateParametersFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciExpansionCoordinateParametersFactory)});
            }
            // The chart context view model is reference counted, like the Ichimoku view model
            // above.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Context.IChartContextViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Context.ChartContextViewModel), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Chart.Context.IChartContextViewModel)});
            }
            // Returns EmptyArray after six failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Four SingleInstance candidates. One of them comes from the Core.Tools namespace rather
        /// than Mobile.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations221(Type serviceType)
        {
            // This is the only literal in these methods that does not start with Mobile. The same
            // ordinal comparison applies.
            if (serviceType.FullName == "Core.Tools.HashSum.IMd5HashSumService")
            {
                return CreateRegistrations(typeof(Core.Tools.HashSum.Md5HashSumService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Core.Tools.HashSum.IMd5HashSumService)});
            }
            // The interface is in Mobile.Domain.EconomicCalendar and the implementation in
            // Mobile.Infrastructure.Server.EconomicCalendar.
            if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.IDateTimeFilterToIntervalService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.EconomicCalendar.DateTimeFilterToIntervalService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.EconomicCalendar.IDateTimeFilterToIntervalService)});
            }
            // Follows the same split: a Domain interface literal and an Infrastructure repository
            // class in typeof.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IVisibleFollowerRepository")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.Followers.VisibleFollowerRepository), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.Copy.Followers.IVisibleFollowerRepository)});
            }
            // MarketDepthItemViewModelFactory, like every factory here, is SingleInstance under
            // Owned.Container.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.MarketDepthItemViewModelFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModelFactory)});
            }
            // Returns EmptyArray after four failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Two candidates: a SingleInstance parser, and the only Transient entry in these methods.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations222(Type serviceType)
        {
            // AccountLeverageParser is SingleInstance and exposed only under
            // IAccountLeverageParser.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.IAccountLeverageParser")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.Live.AccountLeverageParser), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.CreateAccount.Live.IAccountLeverageParser)});
            }
            // Transient with Owned.Yes is matched only by IInviteAppTabsProvider's exact FullName.
            // No other entry in these methods uses Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppTabsProvider")
            {
                // Transient as its Export: each invite app disposes its own provider with the tabs.
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.InviteAppTabsProvider), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes
                    , new [] {typeof(Mobile.ViewModels.Apps.Invite.InviteTabs.IInviteAppTabsProvider)});
            }
            // Returns EmptyArray when neither of the two literals matches.
            return EmptyArray;
        }

        /// <summary>
        /// Eight candidates. A miss runs eight ordinal comparisons before returning EmptyArray.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations223(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.AlgoModel.Indicators.IIndicatorDataSeriesFactory")
            {
                return CreateRegistrations(typeof(Mobile.AlgoModel.Indicators.IndicatorDataSeriesFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.AlgoModel.Indicators.IIndicatorDataSeriesFactory)});
            }
            // The registration exposes UserTimeOffsetService as both IUserTimeOffsetService and
            // IExtendedUserTimeOffsetService, but only the first name is compared. A request by
            // IExtendedUserTimeOffsetService's FullName finds nothing in this method.
            if (serviceType.FullName == "Mobile.Domain.User.IUserTimeOffsetService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Services.Time.UserTimeOffsetService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.User.IUserTimeOffsetService), typeof(Mobile.Domain.User.IExtendedUserTimeOffsetService)});
            }
            // The interface lives in Mobile.ViewModels.Services.Analytic and the implementation in
            // Mobile.Infrastructure.Analytic.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.IScreenAnalyticService")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.ScreenAnalyticService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Services.Analytic.IScreenAnalyticService)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IProtectionValidationMessageProvider")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Validation.Protection.ProtectionValidationMessageProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Validation.Protection.IProtectionValidationMessageProvider)});
            }
            // SingleInstance here, whereas the cross broker properties storage in
            // GetRegistrations215 is reference counted, although both sit under
            // Mobile.ViewModels.CreateAccount.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.ICreateCrossBrokerAccountOAuthService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.CreateCrossBrokerAccountOAuthService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.CreateAccount.ICreateCrossBrokerAccountOAuthService)});
            }
            // A long Calculations.Area path. The literal and the typeof share it, so a namespace
            // rename must update both.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.IColorAreaCalculatorFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.ColorAreaCalculatorFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area.IColorAreaCalculatorFactory)});
            }
            // The action button view model is reference counted under Owned.ViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.ActionButton.IActionButtonViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ActionButton.ActionButtonViewModel), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Controls.ActionButton.IActionButtonViewModel)});
            }
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.IBrokerLogoViewModelFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.Selector.BrokerLogoViewModelFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Accounts.Selector.IBrokerLogoViewModelFactory)});
            }
            // Returns EmptyArray after eight failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Four candidates: two SingleInstance and two reference counted.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations225(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.EmailAlerts.ISendStatementByEmailValueSource")
            {
                return CreateRegistrations(typeof(Mobile.Domain.EmailAlerts.SendStatementByEmailValueSource), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.EmailAlerts.ISendStatementByEmailValueSource)});
            }
            // Interface and calculator share the Server.Repositories.Deals namespace. The class is
            // exposed only under IMergeWithCacheRequestDatesCalculator.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Deals.IMergeWithCacheRequestDatesCalculator")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Deals.MergeWithCacheRequestDatesCalculator), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.Repositories.Deals.IMergeWithCacheRequestDatesCalculator)});
            }
            // WaitForAccountPromise lives in Mobile.Infrastructure but is reference counted under
            // Owned.ViewModel.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.IWaitForAccountPromise")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.WaitForAccountPromise), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.IWaitForAccountPromise)});
            }
            // The chart price alerts collection follows the same reference counted pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertsCollection")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.PriceAlerts.ChartPriceAlertsCollection), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertsCollection)});
            }
            // Returns EmptyArray after four failed comparisons.
            return EmptyArray;
        }

        /// <summary>
        /// Nine candidates, the most of any method here. A miss runs nine comparisons before
        /// returning EmptyArray.
        /// </summary>
        static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations226(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Deals.IDealProtoExecutionEventSubscription")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Deals.DealProtoExecutionEventSubscription), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.Repositories.Deals.IDealProtoExecutionEventSubscription)});
            }
            // ProfileDateSerializer is SingleInstance and exposed only under
            // IProfileDateSerializer.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.IProfileDateSerializer")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.ProfileDateSerializer), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.ProfileManagement.IProfileDateSerializer)});
            }
            // Matched by ICIdLoggedInUserService, even though that type is third of the five the
            // registration exposes. A request using the FullName of any of the other four,
            // including ICIdMainConnectionManager listed first, does not match this literal.
            if (serviceType.FullName == "Mobile.Domain.Connection.ICIdLoggedInUserService")
            {
                // One CIdMainConnectionManager class serves five interfaces. Four of them are from
                // Mobile.Domain and one is from its own Infrastructure namespace. They are all
                // passed together as SingleInstance with Owned.Container.
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Domain.CId.Authentication.ICIdMainConnectionManager), typeof(Mobile.Domain.Connection.ICIdMainConnectionStatusProvider), typeof(Mobile.Domain.Connection.ICIdLoggedInUserService), typeof(Mobile.Domain.CId.Authentication.ICIdCommunicator), typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider)});
            }
            // The default margin calls provider is SingleInstance in the CId.Alerts namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Alerts.IDefaultMarginCallsProvider")
            {
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.DefaultMarginCallsProvider), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.IDefaultMarginCallsProvider)});
            }
            // The drawing message factory is SingleInstance, like every factory in these methods.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.IDrawingMessageFactory")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.DrawingMessageFactory), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.IDrawingMessageFactory)});
            }
            // The drawing level group view model is reference counted under Owned.ViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelGroupViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.DrawingLevelGroupViewModel), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels.IDrawingLevelGroupViewModel)});
            }
            // The Autochartist persistence service is SingleInstance, although it is declared deep
            // inside a SymbolOverview card namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAutochartistPersistenceService")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.AutochartistPersistenceService), Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Container
                    , new [] {typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists.IAutochartistPersistenceService)});
            }
            // This menu command is reference counted under Owned.ViewModel, like the test tool
            // toggle command in GetRegistrations217.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IShowFundsManagementCommand")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.ShowFundsManagementCommand), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.IShowFundsManagementCommand)});
            }
            // The email confirmation view model is the last candidate. It is compared only after
            // the eight branches above it have failed.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.EmailConfirmation.IEmailConfirmationViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.EmailConfirmation.EmailConfirmationViewModel), Core.Container.Attributes.InstanceKind.ManagedByContainerUsingReferenceCounting, Core.Container.Build.Owned.ViewModel
                    , new [] {typeof(Mobile.ViewModels.Accounts.EmailConfirmation.IEmailConfirmationViewModel)});
            }
            // The last method also returns EmptyArray, not null, when none of its nine literals
            // matches.
            return EmptyArray;
        }
    }

}
