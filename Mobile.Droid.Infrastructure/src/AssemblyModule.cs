using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.Callbacks;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Automate;
using Mobile.Droid.Infrastructure.Instrumentation;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Domain.Services.Files;
using Mobile.Infrastructure.Automate;
using Mobile.Droid.Infrastructure.Analytic.Monitors;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.Connection;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Html;
using Mobile.Droid.Infrastructure.Localization;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Network;
using Mobile.Droid.Infrastructure.Network;
using Mobile.Infrastructure.Configuration;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Facebook;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.ViewModels.TestTools.UiTweakTools;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure
{
  /// <summary>
  /// Registers the Android implementations for this assembly's container. Single instances are
  /// registered before the per-dependency ones.
  /// </summary>
  public class AssemblyModule : IAssemblyModule
  {
    public void RegisterServices(IContainerBuilder builder)
    {
      // The shared services get their entries here, before any per-dependency entry is added.
      RegisterSingleInstance(builder);
      RegisterInstancePerDependency(builder);
    }

    /// <summary>
    /// Every resolve of these interfaces creates a new object, so none of them may hold state that
    /// is meant to be shared.
    /// </summary>
    private static void RegisterInstancePerDependency(IContainerBuilder builder)
    {
      // The same DroidCancelableActionFactory is a single instance in
      // AssemblyModuleForRootContainer, but in this container each consumer of
      // ICancelableActionFactory gets its own factory object.
      builder.RegisterInstancePerDependency<DroidCancelableActionFactory, ICancelableActionFactory>();

      // Each resolve gives a fresh BackStackSynchronizationService, whereas
      // IBackStackSynchronizationServiceFactory, registered below as a single instance, is one
      // object shared by all.
      builder.RegisterInstancePerDependency<BackStackSynchronizationService, IBackStackSynchronizationService>();
      // These test-tool commands are new objects on every resolve, so a command never shares its
      // fields with another resolve's command.
      builder.RegisterInstancePerDependency<DroidShowAllFlagsCommand, IShowAllFlagsCommand>();
      builder.RegisterInstancePerDependency<DroidShowUITweakToolsCommand, IShowUITweakToolsCommand>();
      // Made through IFactory<string, ISharedFileAdapter>, one adapter per shared URI.
      builder.RegisterInstancePerDependency<DroidSharedFileAdapter, ISharedFileAdapter>();
    }

    /// <summary>
    /// The container makes one object for each of these. Event subscriptions made in their
    /// constructors therefore happen once, and all consumers share the same state.
    /// </summary>
    private static void RegisterSingleInstance(IContainerBuilder builder)
    {
      // There is only one startup handler, so whatever it holds lasts as long as the container.
      builder.RegisterSingleInstance<DroidApplicationStartupHandler, IApplicationStartupHandler>();
      // This interface and several on the lines below are written with their full namespace
      // because that namespace is not in the using list.
      builder.RegisterSingleInstance<DroidDownloadService, Mobile.Connection.Http.IDownloadService>();
      builder.RegisterSingleInstance<DroidPublicSettingsGetRequestExceptionHandler, IPublicSettingsGetRequestExceptionHandler>();
      // Prefixes such as Network., Time., Themes., Broker. and Analytic. are resolved relative to
      // this namespace, Mobile.Droid.Infrastructure.
      builder.RegisterSingleInstance<Network.DroidPingApiWrapper, Mobile.Infrastructure.Network.Ping.IPingApiWrapper>();
      builder.RegisterSingleInstance<Time.DroidTimeZoneService, Core.Tools.Time.ITimeZoneService>();
      builder.RegisterSingleInstance<Themes.DroidThemeProvider, Mobile.Domain.Application.Themes.IThemeProvider>();
      builder.RegisterSingleInstance<Broker.DroidBrokerLogoRepository, Mobile.Domain.Broker.IBrokerLogoRepository>();
      builder.RegisterSingleInstance<Broker.DroidImageFromCommonResourcesProvider, Mobile.Infrastructure.Broker.IImageFromCommonResourcesProvider>();
      // Google Analytics calls reach GoogleAnalyticServiceStandIn, which writes the screen or the
      // category/action/label triple to the log and sends nothing itself.
      builder.RegisterSingleInstance<Analytic.GoogleAnalyticServiceStandIn, Mobile.Infrastructure.Analytic.IGoogleAnalyticService>();
      builder.RegisterSingleInstance<Analytic.FacebookAppEventsLoggerStandIn, IFacebookAppEventsLogger>();
      // Firebase events are logged the same way: data a=1 and b=2 is written as "a=1, b=2", each
      // key joined to its value by an equals sign and the pairs separated by commas.
      builder.RegisterSingleInstance<Analytic.FirebaseAnalyticsServiceStandIn, Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseAnalyticsService>();
      // This is an open generic. Each closed ICacheUIThreadService<TKey, TValue> gets its own
      // single CacheUIThreadService, so caches of different key or value types never share a
      // dictionary.
      builder.RegisterSingleInstanceGeneric(typeof(CacheUIThreadService<,>)).As(typeof(ICacheUIThreadService<,>));
      // Registered as itself rather than an interface. It subscribes to asset and quote events in
      // its constructor, so it reacts only after something has resolved it.
      builder.RegisterSingleInstance<WarmUpServiceManager, WarmUpServiceManager>();

      // The Google and Facebook token providers for third-party sign-in, along with the Google
      // token receiver factory, are each one object shared across the container.
      builder.RegisterSingleInstance<GoogleTokenProvider, IGoogleTokenProvider>();
      builder.RegisterSingleInstance<GoogleTokenReceiverFactory, IGoogleTokenReceiverFactory>();
      builder.RegisterSingleInstance<FacebookTokenProvider, IFacebookTokenProvider>();
      builder.RegisterSingleInstance<DroidSpecificStringProvider, IPlatformSpecificStringProvider>();
      builder.RegisterSingleInstance<DroidMemoryCleanupUIThreadService, IDroidMemoryCleanupUIThreadService>();
      builder.RegisterSingleInstance<AndroidPlatformKindProvider, IPlatformKindProvider>();
      builder.RegisterSingleInstance<AndroidPlatformNameProvider, IPlatformNameProvider>();
      builder.RegisterSingleInstance<AndroidApplicationTypeStringProvider, IApplicationTypeStringProvider>();
      builder.RegisterSingleInstance<BackStackSynchronizationServiceFactory, IBackStackSynchronizationServiceFactory>();
      // As a single instance, every caller draws notification ids from the same generator object.
      builder.RegisterSingleInstance<NotificationIdGenerator, INotificationIdGenerator>();
      // One temporary shared files service serves the whole container, while the per-dependency
      // DroidSharedFileAdapter above is created anew for each shared URI.
      builder.RegisterSingleInstance<TemporarySharedFilesService, ITemporarySharedFilesService>();
      builder.RegisterSingleInstance<FileProviderWrapper, IFileProviderWrapper>();
      builder.RegisterSingleInstance<BackPressedUIThreadHandler, IBackPressedUIThreadHandler>();
      builder.RegisterSingleInstance<TopFragmentUIThreadService, ITopFragmentUIThreadService>();
      // FinishActivityService takes IMainActivityUIThreadApplicationState, which is registered in
      // AssemblyModuleForRootContainer and not in this module.
      builder.RegisterSingleInstance<FinishActivityService, IFinishActivityService>();
      builder.RegisterSingleInstance<DroidConnectionAllowanceService, IConnectionAllowanceService>();
      builder.RegisterSingleInstance<HideKeyboardOnNavigationMonitor, IHideKeyboardOnNavigationMonitor>();
      builder.RegisterSingleInstance<DroidAnalyticServiceDeviceTokenSender, IAnalyticServiceDeviceTokenSender>();
      // This resolves on Android, but its RequestToken always throws.
      builder.RegisterSingleInstance<AppleTokenProvider, IAppleTokenProvider>();
      builder.RegisterSingleInstance<SaveCurrentCultureToDroidSharedPreferencesMonitor, ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
      builder.RegisterSingleInstance<DroidBbspHtmlCodeStyler, IBbspHtmlCodeStyler>();
      builder.RegisterSingleInstance<DroidUsaResidentConfirmationService, IUsaResidentConfirmationService>();
      builder.RegisterSingleInstance<DeviceInfoService, IDeviceInfoService>();
      builder.RegisterSingleInstance<DroidChannelProvider, IChannelProvider>();
      builder.RegisterSingleInstance<DroidSharedAttachmentUriParser, ISharedAttachmentUriParser>();
      builder.RegisterSingleInstance<MediaStoreDownloadsCollectionService, IMediaStoreDownloadsCollectionService>();
      builder.RegisterSingleInstance<MediaStoreDroidChatAttachmentStorage, IChatAttachmentStorage>();
      builder.RegisterSingleInstance<Chat.DroidAttachmentByFilePathPreviewService, IAttachmentPreviewService>();
      builder.RegisterSingleInstance<DroidAlgoFileUriParser, IAlgoFileUriParser>();
      builder.RegisterSingleInstance<LongOperationLogger, ILongOperationLogger>();
      builder.RegisterSingleInstance<DroidBrowserService, IBrowserService>();
      builder.RegisterSingleInstance<DroidExternalAppUrlService, IExternalAppUrlService>();
      builder.RegisterSingleInstance<DroidCompressImageService, ICompressImageService>();
      builder.RegisterSingleInstance<DroidCollectGarbageTestToolService, Mobile.ViewModels.TestTools.GC.ICollectGarbageTestToolService>();
      // One dialog service for the container, so every dialog requested through IDialogService
      // passes through the same object.
      builder.RegisterSingleInstance<DroidDialogService, IDialogService>();
      builder.RegisterSingleInstance<DroidDetectOSLanguageService, IDetectOSLanguageService>();
      // The connectivity service and the main-thread connectivity value source are both single
      // instances, so every consumer of IConnectivityMainThreadValueSource gets the same object,
      // with the same value and subscribers.
      builder.RegisterSingleInstance<DroidConnectivity, IConnectivity>();
      builder.RegisterSingleInstance<DroidConnectivityValueSource, IConnectivityMainThreadValueSource>();
    }
  }
}
