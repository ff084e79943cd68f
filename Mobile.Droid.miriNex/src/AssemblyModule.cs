/*
 * Fills the main container's builder with Android implementations of services that shared layers
 * consume through interfaces. Each call names the implementation first and then every service type
 * it answers to, so several lines expose one class under more than one interface. Nothing is
 * resolved or created here; the module only records registrations, while the root container's
 * module supplies the main container factory and bootstrapper.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.Performance;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Drawings.PlacementMode;
using Mobile.Domain.Services;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.Chart;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Services.Permissions;
using Mobile.Droid.miriNex.Services.Sharing;
using Mobile.Droid.miriNex.Services.Trace;
using Mobile.Droid.miriNex.Services.Vibration;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Vibration;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;

namespace Mobile.Droid.miriNex
{
    /// <summary>The app's services in the main container.</summary>
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Only adds registrations to the given builder; it reads no state and resolves nothing, so
        /// it can run before any of these services exist.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ToastService, IToastService>();
            builder.RegisterSingleInstance<DroidChoreographer, IChoreographer>();
            builder.RegisterSingleInstance<DroidVibrationService, IVibrationService>();
            // The chart gesture recognizer factory answers to four recognizer factory interfaces,
            // so requests for single tap, long tap, touch or single-pointer scroll recognizers all
            // go to this one registration.
            builder.RegisterSingleInstance<Views.GestureRecognizers.ChartGestureRecognizerFactory, Mobile.ViewModels.Base.MvcAbstractions.ISingleTapGestureRecognizerFactory,
                Mobile.ViewModels.Base.MvcAbstractions.ILongTapGestureRecognizerFactory, Mobile.ViewModels.Base.MvcAbstractions.ITouchGestureRecognizerFactory,
                Mobile.ViewModels.Base.MvcAbstractions.ISinglePointerScrollGestureRecognizerFactory>();
            builder.RegisterSingleInstance<DroidHttpClientFactory, IHttpClientFactory>();
            // DroidApplication.OnCreate feeds this provider its display metrics through the static
            // Initialize call before any container is built; this registration exposes it as both
            // the metrics provider and the device type provider.
            builder.RegisterSingleInstance<DeviceMetricsProvider, IDeviceMetricsProvider, IDeviceTypeProvider>();
            builder.RegisterSingleInstance<RecyclerViewEvents, IRecyclerViewEvents>();
            builder.RegisterSingleInstance<DroidImageSharingService, IDroidImageSharingService>();
            builder.RegisterSingleInstance<DroidShareDealService, IDroidShareDealService>();
            builder.RegisterSingleInstance<DroidPermissionsService, IAppPermissionsService>();
            builder.RegisterSingleInstance<DroidSystemTrace, IPlatformSpecificSystemTrace>();
            // Listed under an Android-only interface and a shared one, so Android code and shared
            // code reach the same registration.
            builder.RegisterSingleInstance<DroidSharedAttachmentReader, IDroidSharedAttachmentReader, ISharedAttachmentReader>();
            builder.RegisterSingleInstance<MimeTypeDetectionService, IMimeTypeDetectionService>();
            builder.RegisterSingleInstance<Infrastructure.Localization.DroidLanguageSwitchHandler, Mobile.Infrastructure.Localization.ILanguageSwitchHandler>();
            builder.RegisterSingleInstance<Mobile.miriNex.ProxyListsBuildConfiguration, Mobile.Domain.Connection.IProxyListsBuildConfiguration>();
            builder.RegisterSingleInstance<DroidDrawingPlacementModeDetectionService, IDrawingPlacementModeDetectionService>();
            builder.RegisterSingleInstance<Views.Chart.Dimensions, Mobile.ViewModels.Chart.Context.IDimensions>();
            builder.RegisterSingleInstance<ApplicationVersionProvider, IApplicationVersionProvider>();
            builder.RegisterSingleInstance<KillApplicationService, IKillApplicationService>();
            builder.RegisterSingleInstance<DroidPlatformStoreService, IPlatformStoreService>();
            // One keyboard service is both the source of keyboard events on the UI thread and the
            // service that hides the keyboard.
            builder.RegisterSingleInstance<DroidKeyboardUIThreadService, IKeyboardUIThreadEventsSource, IHideKeyboardUIThreadService>();
            builder.RegisterSingleInstance<DroidMainApplicationInitializer, IMainApplicationInitializer>();
            builder.RegisterSingleInstance<DroidMainApplicationIdleStateInitializer, IMainApplicationIdleStateInitializer>();
            builder.RegisterSingleInstance<DroidPrecompiledBrokerConfigurationSetProvider, IPrecompiledBrokerConfigurationSetProvider>();
        }
    }
}
