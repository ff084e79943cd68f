/*
 * Registers the Android services that belong in the root container, among them the foreground and
 * main activity states, shared preferences, platform settings storage, phone culture and the log
 * service factory. FinishActivityService in AssemblyModule reads the main activity state
 * registered here.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.Callbacks;
using Mobile.Domain.Instrumentation.Log;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.CallbacksExtensions;
using Mobile.Droid.Infrastructure.Instrumentation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure
{
  /// <summary>
  /// Services registered in the root container rather than through AssemblyModule. The root
  /// container holds one instance of each.
  /// </summary>
  public class AssemblyModuleForRootContainer : IAssemblyModule
  {
    /// <summary>
    /// Every entry here is a single instance, including DroidCancelableActionFactory, which
    /// AssemblyModule registers per dependency instead.
    /// </summary>
    public void RegisterServices(IContainerBuilder builder)
    {
      // The root container's thread dispatchers take this factory.
      builder.RegisterSingleInstance<DroidCancelableActionFactory, ICancelableActionFactory>();
      builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
      builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
      builder.RegisterSingleInstance<TrimMemoryStatusService, ITrimMemoryStatusService>();
      // This is the single main activity state that FinishActivityService reads to find the
      // activity to finish.
      builder.RegisterSingleInstance<MainActivityUIThreadApplicationState, IMainActivityUIThreadApplicationState>();
      builder.RegisterSingleInstance<LastActivityWasMediaPickerWhenAppWasKilledDetector, ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
      builder.RegisterSingleInstance<DroidSharedPreferencesService, IDroidSharedPreferencesService>();
      builder.RegisterSingleInstance<DroidPlatformSpecificSettingsStorage, IPlatformSpecificSettingsStorage>();
      builder.RegisterSingleInstance<DroidPhoneCultureService, IPhoneCultureService>();
      builder.RegisterSingleInstance<DroidLogServiceFactory, ILogServiceFactory>();
    }
  }
}
