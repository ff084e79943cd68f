/*
 * Makes log services that start at the Info level: the dependencies and that level go unchanged to
 * the base factory, and each service gets a logcat target.
 */
using Core.Tools.Tasks;
using Mobile.Domain.Application;
using Mobile.Domain.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
  /// <summary>Log services that start at Info level and write to the Android system log.</summary>
  public class DroidLogServiceFactory : LogServiceFactory
  {
    public DroidLogServiceFactory(
      IInstrumentationConfigurationService instrumentationConfigurationService,
      ITaskSchedulersProvider taskSchedulerProvider,
      ITaskFactory taskFactory)
      : base(instrumentationConfigurationService, taskSchedulerProvider, taskFactory, LogLevel.Info)
    {
    }

    protected override void AddDefaultTargets(LogService logService)
    {
      // A new target instance is added on each call, so log services never share one.
      logService.AddTarget(new DroidLogcatLogEventsTarget());
    }
  }
}
