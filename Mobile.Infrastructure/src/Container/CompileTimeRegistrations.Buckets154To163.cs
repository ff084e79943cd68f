/*
 * Maps a requested service type to the component registrations that satisfy it, using numbered
 * static methods that each hold a fixed set of string checks against the type's FullName. A method
 * tests its keys in order and returns the result of CreateRegistrations for the first key that
 * equals serviceType.FullName. When nothing matches, it returns the shared EmptyArray. Each
 * CreateRegistrations call passes the implementation type, an InstanceKind, an Owned flag and the
 * service types that the implementation is listed under. The methods keep no state of their own,
 * so they can be called in any order and any number of times; they depend only on
 * CreateRegistrations and EmptyArray from the rest of this partial class.
 */
namespace Mobile.Infrastructure.Container
{
    using Core.Container.Registry;
    using Core.Container.Build;
    using Core.Container.Attributes;

    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Handles the keys of bucket 154. The == comparison on strings is ordinal and
        /// case-sensitive, so a key must equal FullName exactly, including the full namespace and,
        /// for generics, the bracketed argument list. A null serviceType throws
        /// NullReferenceException at the first check. A type whose FullName is null, such as a
        /// generic type parameter, fails every comparison and gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations154(System.Type serviceType)
        {
            // Every entry in this file that uses InstanceKind.None pairs it with Owned.Yes.
            // Entries that use another InstanceKind are noted where they occur.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthEventTranslator")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.DepthEventTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IDepthEventTranslator) });
            // For a closed generic, FullName is the generic name with its arity suffix, followed
            // by the assembly-qualified names of its type arguments in double brackets. This key
            // therefore matches only ICIdCloudRequestCreatorFactory closed over
            // CIdCloudWatchlistOrder from exactly that assembly identity. If that assembly's name,
            // version, culture or public key token changes, the string stops matching and the
            // method returns EmptyArray for that request.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.ICIdCloudRequestCreatorFactory`1[[Mobile.Domain.CId.Watchlist.CIdCloudWatchlistOrder, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.CIdCloudWatchlistOrderRequestCreatorFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.ICIdCloudRequestCreatorFactory<global::Mobile.Domain.CId.Watchlist.CIdCloudWatchlistOrder>) });
            // Uses the same generic interface as the previous check, closed over CIdCloudWatchlist
            // instead. The two keys differ only in their type argument, and each selects its own
            // factory class.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.ICIdCloudRequestCreatorFactory`1[[Mobile.Domain.CId.Watchlist.CIdCloudWatchlist, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.CIdCloudWatchlistRequestCreatorFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator.ICIdCloudRequestCreatorFactory<global::Mobile.Domain.CId.Watchlist.CIdCloudWatchlist>) });
            // The interface sits in a Server.Connection namespace while the implementation comes
            // from Application.ApplicationVersion. The key is always the requested service's name,
            // not the implementation's.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Promises.ICheckApplicationVersionService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.ApplicationVersion.CheckApplicationVersionService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Promises.ICheckApplicationVersionService) });
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.PromptReview.IPromptReviewDialogService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Dialogs.PromptReview.PromptReviewDialogService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Dialogs.PromptReview.IPromptReviewDialogService) });
            // The interface and the implementation share the TrendLines namespace. Only the
            // interface name is tested.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IBeamAngleService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.BeamAngleService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IBeamAngleService) });
            // Registered as Transient with Owned.No. The service list names both IChatAppViewModel
            // and the concrete ChatAppViewModel, but only the interface name is tested in this
            // method, so a request for the concrete class does not reach this branch here.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Apps.ChatApp.IChatAppViewModel), typeof(global::Mobile.ViewModels.Apps.ChatApp.ChatAppViewModel) });

            // Reached when no key in bucket 154 matches, which includes the case where FullName is
            // null.
            return EmptyArray;
        }

        /// <summary>
        /// Handles bucket 155 with the same first-match rule. Its nine keys are all distinct, so
        /// reordering the checks would not change any result.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations155(System.Type serviceType)
        {
            // Lookup by the event-source interface yields its single same-namespace
            // implementation.
            if (serviceType.FullName == "Mobile.Connection.Connection.Services.ISocketBytesReceivedEventSource")
                return CreateRegistrations(typeof(global::Mobile.Connection.Connection.Services.SocketBytesReceivedEventSource), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Connection.Connection.Services.ISocketBytesReceivedEventSource) });
            // The translator is found under its interface in the ProfileManagement.Translation
            // namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileTranslator")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.KycProfileTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.IKycProfileTranslator) });
            // The interface lives under Mobile.Domain and the implementation under
            // Mobile.Infrastructure. The string must name the Domain interface, because that is
            // the type being requested.
            if (serviceType.FullName == "Mobile.Domain.Copy.Conversions.IMinInvestmentService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.Conversions.MinInvestmentService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Copy.Conversions.IMinInvestmentService) });
            // The interface's namespace reads Server.Connections, while the implementation sits
            // under Connection.BestProxy. The key has to track the interface's real namespace,
            // because renaming that namespace changes FullName and this check then falls through.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Measure.IJobExecutionStrategy")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.BestProxy.Measure.JobExecutionStrategy), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Measure.IJobExecutionStrategy) });
            // Found by its factory interface name, with one listed service.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Title.IPanelTitleCollectionViewModelLongFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Title.PanelTitleCollectionViewModelLongFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Chart.Panels.Title.IPanelTitleCollectionViewModelLongFactory) });
            // Another factory entry under its interface, in the SymbolOverview value-source
            // namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.IGslDistanceValueSourcesFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.GslDistanceValueSourcesFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources.IGslDistanceValueSourcesFactory) });
            // Registered as Transient with Owned.No, unlike the None and Owned.Yes entries above
            // it in this bucket.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IPositionsFilter")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.PositionsFilter), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions.IPositionsFilter) });

      else if ((serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdTeldalioUrlService"))
      {
        // This branch is written as else if with braces. Because the preceding if returns on a
        // match, the else does not change which branch runs. It uses InstanceKind.Singleton with
        // Owned.No and passes the one service type directly instead of in a new[] array. The short
        // InstanceKind and Owned names resolve through the using directives at the top.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.CIdTeldalioUrlService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.CId.Configurations.ICIdTeldalioUrlService));
      }
            // The only entry in this file that uses InstanceKind.FactoryImplicit; it pairs it with
            // Owned.Yes and passes the service type without an array.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IAutochartistItemViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Autochartist.AutochartistItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Autochartist.IAutochartistItemViewModel));
            // Reached when none of the nine keys in bucket 155 match.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 156 holds two keys and returns EmptyArray for anything else.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations156(System.Type serviceType)
        {
            // DepositAssetProvider is listed under two service types, IDepositAssetProvider and
            // IManagedDepositAssetProvider, but only the first is a key in this method. A request
            // keyed on IManagedDepositAssetProvider therefore does not match here.
            if (serviceType.FullName == "Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Assets.DepositAssetProvider), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Assets.DepositAsset.IDepositAssetProvider), typeof(global::Mobile.Infrastructure.Server.Repositories.Assets.IManagedDepositAssetProvider) });
            // The interface comes from Mobile.Domain.Broker and the implementation from
            // Server.AutoConnect.
            if (serviceType.FullName == "Mobile.Domain.Broker.IBrokerIsSuspendedProvider")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.AutoConnect.BrokerIsSuspendedProvider), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Broker.IBrokerIsSuspendedProvider) });

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 157 checks five keys in order and returns on the first match.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations157(System.Type serviceType)
        {
            // The interface and its factory implementation share the Server.Repositories
            // namespace.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.IAggregatedPositionFactory")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.AggregatedPositionFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Repositories.IAggregatedPositionFactory) });
            // Another Domain interface backed by an Infrastructure class.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.IAccountAcceptanceForTutorialService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.AccountAcceptanceForTutorialService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Tutorial.IAccountAcceptanceForTutorialService) });
            // Both the interface and the implementation are in ViewModels.Services.AssetClass.
            if (serviceType.FullName == "Mobile.ViewModels.Services.AssetClass.IAssetClassSettingsService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.AssetClass.AssetClassSettingsService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Services.AssetClass.IAssetClassSettingsService) });
            // Registered as Transient with Owned.No, the only such entry in bucket 157.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartExistingPositionPrototypeViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Trades.Positions.ChartExistingPositionPrototypeViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Chart.Trades.Positions.IChartExistingPositionPrototypeViewModel) });
            // The key names the web-view interaction service interface; its implementation is in
            // the same namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.INavigateToCopyStrategyDetailsPageService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.NavigateToCopyStrategyDetailsPageService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Apps.Invite.WebViewInteractionServices.INavigateToCopyStrategyDetailsPageService) });

            // Falls through to EmptyArray when none of the five keys match.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 158 has five keys. Each uses InstanceKind.None with Owned.Yes and lists only the
        /// requested interface.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations158(System.Type serviceType)
        {
            // Both the interface and the implementation are under
            // Mobile.Domain.Symbols.SymbolStatus.
            if (serviceType.FullName == "Mobile.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory")
                return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.SymbolStatus.SymbolStatusOptimizedValueSourceFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Symbols.SymbolStatus.ISymbolStatusOptimizedValueSourceFactory) });
            if (serviceType.FullName == "Mobile.ViewModels.Services.Progress.IFullScreenProgressService")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Progress.FullScreenProgressService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Services.Progress.IFullScreenProgressService) });
            // The storage interface and its implementation both sit in ViewModels.Persistence.
            if (serviceType.FullName == "Mobile.ViewModels.Persistence.ISparkChartSettingsStorage")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Persistence.SparkChartSettingsStorage), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Persistence.ISparkChartSettingsStorage) });
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protection.StopLoss.ISymbolContextStopLossStateValueSourceFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protection.StopLoss.SymbolContextStopLossStateValueSourceFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Controls.Protection.StopLoss.ISymbolContextStopLossStateValueSourceFactory) });
            // The factory is looked up by its interface in the AccountSelector.Items namespace.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items.IAccountSelectorItemViewModelFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items.AccountSelectorItemViewModelFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items.IAccountSelectorItemViewModelFactory) });

            // Returned when none of the five keys in bucket 158 match.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 159 is the largest here, with eleven keys. It covers translators, factories, a
        /// repository, configuration and UI services under one first-match chain.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations159(System.Type serviceType)
        {
            // The interface sits in Server.Symbol while the implementation sits in
            // Server.Translators.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IDynamicLeverageTranslator")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Translators.DynamicLeverageTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Symbol.IDynamicLeverageTranslator) });
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Lazy.ILazyRepositoryRequestSenderFactory")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Lazy.LazyRepositoryRequestSenderFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Repositories.Lazy.ILazyRepositoryRequestSenderFactory) });
            // The key is the two-argument generic base ICIdNotificationTranslatorBase closed over
            // ProtoCHNotification and ICIdEmailAlert. It is written with the `2 arity suffix and
            // one bracketed assembly-qualified name per argument, in declaration order. Swapping
            // the arguments or changing either assembly identity makes it miss. The service list
            // also names the narrower ICIdEmailAlertTranslator, which is not a key in this method.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase`2[[Core.Protobuf.CId.Messages.ProtoCHNotification, Core.Protobuf, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null],[Mobile.Domain.CId.EmailAlerts.ICIdEmailAlert, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.CIdEmailAlertTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdEmailAlertTranslator), typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<global::Core.Protobuf.CId.Messages.ProtoCHNotification, global::Mobile.Domain.CId.EmailAlerts.ICIdEmailAlert>) });
            // Uses the same generic base as the previous key, with ProtoCHMarginCall and
            // CIdMarginCall as arguments. Each closed form selects a different translator, and
            // this entry also lists ICIdMarginCallNotificationTranslator.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase`2[[Core.Protobuf.CId.Messages.ProtoCHMarginCall, Core.Protobuf, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null],[Mobile.Domain.CId.EmailAlerts.CIdMarginCall, Mobile.Domain, Version=5.0.0.0, Culture=neutral, PublicKeyToken=null]]")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.CIdMarginCallNotificationTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdMarginCallNotificationTranslator), typeof(global::Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdNotificationTranslatorBase<global::Core.Protobuf.CId.Messages.ProtoCHMarginCall, global::Mobile.Domain.CId.EmailAlerts.CIdMarginCall>) });
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.IChartSourcePromiseFactory")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ChartSource.ChartSourcePromiseFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.ChartSource.IChartSourcePromiseFactory) });
            // The interface is under ViewModels.Kyc.Dialogs and the implementation under
            // Infrastructure.Kyc.Dialogs.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Dialogs.IKycDialogManager")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Kyc.Dialogs.KycDialogManager), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Kyc.Dialogs.IKycDialogManager) });
            // Uses InstanceKind.Single with Owned.No. It is the only Single entry in this file,
            // and Single is a different enum member from the Singleton used in bucket 155.
            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IChartRepository")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.ChartRepository), global::Core.Container.Attributes.InstanceKind.Single, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.AlgoModel.Chart.IChartRepository) });
            if (serviceType.FullName == "Mobile.Domain.Application.Configuration.IBrokerConfigurationFileService")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.Configuration.BrokerConfigurationFileService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Application.Configuration.IBrokerConfigurationFileService) });
            // AppStartupTimeUtcProvider is listed under IAppStartupTimeUtcProvider and
            // IAppStartupTimeUtcHandler, but only the provider interface is tested as a key here.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcProvider")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Analytic.AppStartupTimeUtcProvider), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcProvider), typeof(global::Mobile.ViewModels.Services.Analytic.IAppStartupTimeUtcHandler) });
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Hyperlink.IHyperlinkViewModelFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Hyperlink.HyperlinkViewModelFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Controls.Hyperlink.IHyperlinkViewModelFactory) });
            // Registered as Transient with Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingAccountFilter")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingAccountFilter), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingAccountFilter) });

            // Returned when none of the eleven keys in bucket 159 match.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 160 holds a single key. Every other type gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations160(System.Type serviceType)
        {
            // The Domain repository interface is implemented by a class in Server.Connection.CId.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.IEnabledLinkedAccountRepository")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.EnabledLinkedAccountRepository), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Repositories.Account.IEnabledLinkedAccountRepository) });

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 161 checks two keys.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations161(System.Type serviceType)
        {
            // MobileReadyMonitorProvider is written without a namespace or a global:: prefix. It
            // binds through normal name lookup from Mobile.Infrastructure.Container outward and
            // through the using directives, so adding or moving a same-named type in those scopes
            // changes which class is registered.
            if (serviceType.FullName == "Mobile.Domain.Application.Ready.IReadyMonitorProvider")
                return CreateRegistrations(typeof(MobileReadyMonitorProvider), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Application.Ready.IReadyMonitorProvider) });
            // Registered as Transient with Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolTradingIntervalViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Info.SymbolTradingIntervalViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Symbols.Info.ISymbolTradingIntervalViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Bucket 162 checks six keys, the last of which is written with braces.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations162(System.Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Symbols.TradingSessions.INextTradingSessionService")
                return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.TradingSessions.NextTradingSessionService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Domain.Symbols.TradingSessions.INextTradingSessionService) });
            // The interface is in Repositories.Symbols while the loader is implemented in
            // Server.Symbol.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Symbols.ISymbolByIdLoader")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.SymbolByIdLoader), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Repositories.Symbols.ISymbolByIdLoader) });
            // Here the key and the only listed service are the concrete ProxyListLoggerDaemon
            // class itself, so it is found by requesting that class rather than an interface.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.BestProxy.ProxyListLoggerDaemon")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.BestProxy.ProxyListLoggerDaemon), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Connection.BestProxy.ProxyListLoggerDaemon) });
            // Registered as Transient with Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetPage1ViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartOptionsSheetPage1ViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetPage1ViewModel) });
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkRenderingModelFactory")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkRenderingModelFactory), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkRenderingModelFactory) });

            // Checked last in this bucket. The order has no effect, because every key here is
            // distinct.
            if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexUrlTemplatesPicker")
            {
                // The type names are written without global::, so Mobile and Core resolve from
                // inside Mobile.Infrastructure.Container outward. This is the only entry in this
                // file that uses InstanceKind.NewInstance. It pairs it with Owned.No and passes
                // the one service type directly instead of in an array.
                return CreateRegistrations(typeof(Mobile.Infrastructure.CId.ELRONEX.ElronexUrlTemplatesPicker), InstanceKind.NewInstance, Core.Container.Build.Owned.No, typeof(Mobile.Infrastructure.CId.ELRONEX.IElronexUrlTemplatesPicker));
            }
            // Returned when none of the six keys in bucket 162 match.
            return EmptyArray;
        }

        /// <summary>
        /// Bucket 163 checks seven keys, mixing Infrastructure and ViewModels services.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations163(System.Type serviceType)
        {
            // The position translator is found by its interface in Repositories.Positions.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.IProtoCHPositionTranslator")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Positions.ProtoCHPositionTranslator), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Server.Repositories.Positions.IProtoCHPositionTranslator) });
            if (serviceType.FullName == "Mobile.Infrastructure.Kyc.Dialogs.IProfileStatusStorage")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Kyc.Dialogs.ProfileStatusStorage), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.Infrastructure.Kyc.Dialogs.IProfileStatusStorage) });
            // Registered as Transient with Owned.No, with both the interface and the
            // implementation in Infrastructure.Invite.SponsorProducts.
            if (serviceType.FullName == "Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductSharedChart")
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Invite.SponsorProducts.SponsorProductSharedChart), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductSharedChart) });
            // NavigationService is registered here only under INavigationServiceInternal, so a
            // request for any other navigation interface is not matched in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.BackStack.INavigationServiceInternal")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Navigation.BackStack.NavigationService), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.Services.Navigation.BackStack.INavigationServiceInternal) });
            if (serviceType.FullName == "Mobile.ViewModels.DealDetails.IDealDetailsFieldsVisibilityProvider")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.DealDetails.DealDetailsFieldsVisibilityProvider), global::Core.Container.Attributes.InstanceKind.None, global::Core.Container.Build.Owned.Yes, new[] { typeof(global::Mobile.ViewModels.DealDetails.IDealDetailsFieldsVisibilityProvider) });
            // Registered as Transient with Owned.No, like the Page1 view model in bucket 162.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetPage2ViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.ChartOptionsSheetPage2ViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartOptionsSheetPage2ViewModel) });
            // The key is the concrete StartCopyingViewModel rather than its interface, while the
            // listed services include both IStartCopyingViewModel and the class. This is the
            // reverse of the ChatAppViewModel entry in bucket 154, where the interface is the key.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModel")
                return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModel), global::Core.Container.Attributes.InstanceKind.Transient, global::Core.Container.Build.Owned.No, new[] { typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModel), typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModel) });

            // Returned when none of the seven keys in bucket 163 match.
            return EmptyArray;
        }
    }
}
