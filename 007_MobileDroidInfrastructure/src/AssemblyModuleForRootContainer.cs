using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure
{
  /// <summary>
  /// Services registered in the root container rather than through AssemblyModule. The root
  /// container holds one instance of each.
  /// </summary>
  public class AssemblyModuleForRootContainer : IAssemblyModule
  {
    public void RegisterServices(IContainerBuilder builder)
    {
      builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
      builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
      builder.RegisterSingleInstance<TrimMemoryStatusService, ITrimMemoryStatusService>();
    }
  }
}
